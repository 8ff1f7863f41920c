/*
 * Forwards wash info, wash results and save results to the wrapped EquipWashWindow. On a lock
 * change it refreshes the locks in that window and in EquipVolumeWashWindow.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 洗练窗口的中介:洗练信息、洗练与保存的结果交给窗口,锁定变化时两个洗练窗口都刷新锁
/// </summary>
public class EquipWashMediator : Mediator
{
	public const string NAME = "EquipWashMediator";

	public EquipWashMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public EquipWashWindow view
	{
		get { return ViewComponent as EquipWashWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rEquipWashInfo", "rWashEquip", "rWashSave", "washlockNoti" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rEquipWashInfo":
				view.setEquipData(notification.Body);
				break;
			case "rWashEquip":
				view.rWashEquip(notification.Body);
				break;
			case "rWashSave":
				view.rWashSave(notification.Body);
				break;
			case "washlockNoti":
				view.refreshLock();
				// The volume wash window is refreshed only when its instance exists and is
				// showing; a closed window is left as it is.
				if (EquipVolumeWashWindow.instance != null && EquipVolumeWashWindow.instance.isShow)
					EquipVolumeWashWindow.instance.refreshLock();
				break;
		}
	}
}
