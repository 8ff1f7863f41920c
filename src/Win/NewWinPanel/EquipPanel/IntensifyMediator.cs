/*
 * Passes three notifications to IntensifyWindow. TransEquipInfo hands over the selected equipment.
 * The two reply notifications carry the Hashtables that IntensifyProxy builds from server replies.
 * The view getter casts with as, so it is null when the view component is not an IntensifyWindow.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 强化窗口的中介:选中的装备、强化信息与强化结果交给窗口
/// </summary>
public class IntensifyMediator : Mediator
{
	public const string NAME = "IntensifyMediator";

	public IntensifyMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public IntensifyWindow view
	{
		get { return ViewComponent as IntensifyWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "TransEquipInfo", "rGetIntensifyEquipInfo", "rIntensifyEquip" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "TransEquipInfo":
				view.setEquipData(notification.Body);
				break;
			case "rGetIntensifyEquipInfo":
				view.rGetIntensifyEquipInfo(notification.Body);
				break;
			case "rIntensifyEquip":
				view.rIntensifyEquip(notification.Body);
				break;
		}
	}
}
