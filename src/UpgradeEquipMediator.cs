/*
 * Forwards three notifications to the upgrade window: the selected equipment, the upgrade info
 * reply and the upgrade result, each handed to one window method.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 装备升级窗口的中介:选中的装备、升级信息与升级结果交给窗口
/// </summary>
public class UpgradeEquipMediator : Mediator
{
	public const string NAME = "UpgradeEquipMediator";

	public UpgradeEquipMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public UpgradeEquipWindow view
	{
		get { return ViewComponent as UpgradeEquipWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "TransEquipInfo", "rGetUpgradeEquipInfo", "rUpgradeEquip" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "TransEquipInfo":
				view.setEquipData(notification.Body);
				break;
			case "rGetUpgradeEquipInfo":
				view.setMoney();
				break;
			case "rUpgradeEquip":
				// The body is the target item id sent by UpgradeEquipProxy.rUpgradeEquip; it is
				// unboxed as int, so any other body type throws.
				view.rUpgradeEquip((int)notification.Body);
				break;
		}
	}
}
