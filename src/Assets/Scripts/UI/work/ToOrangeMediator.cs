/*
 * Forwards two notifications to its ToOrangeWindow: "TransEquipInfo" hands the body to
 * setEquipData, and "r_ToOrange" unboxes its body as an int for rToOrange, so a body of any other
 * type throws there.
 */
using System.Collections.Generic;
using PureMVC.Patterns;
using PureMVC.Interfaces;

/// <summary>
/// 装备升橙窗口的中介:选中的装备与升橙结果交给窗口
/// </summary>
public class ToOrangeMediator : Mediator
{
	public const string NAME = "ToOrangeMediator";

	public ToOrangeMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public ToOrangeWindow view
	{
		get { return ViewComponent as ToOrangeWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "TransEquipInfo", "r_ToOrange" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "TransEquipInfo":
				view.setEquipData(notification.Body);
				break;
			case "r_ToOrange":
				view.rToOrange((int)notification.Body);
				break;
		}
	}
}
