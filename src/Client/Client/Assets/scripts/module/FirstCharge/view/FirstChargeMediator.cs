/*
 * Relays three notifications to the first-charge window: the charge info body goes to SetData, an
 * award reply calls rGetAward, and a gold change calls updateGold.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;

/// <summary>
/// 首充窗口的mediator:首充信息、领取、元宝变化(重新取首充信息)
/// </summary>
public class FirstChargeMediator : PureMVC.Patterns.Mediator
{
	public new const string NAME = "FirstChargeMediator";

	public FirstChargeMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public FirstChargeWindow view
	{
		// Null when the view component is not a FirstChargeWindow, so each handler below needs
		// that type.
		get { return ViewComponent as FirstChargeWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetChargeInfo", "rGetChargeAward", "updateGold" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case "rGetChargeInfo":
			view.SetData(notification.Body);
			break;
		case "rGetChargeAward":
			view.rGetAward();
			break;
		case "updateGold":
			view.updateGold();
			break;
		}
	}
}
