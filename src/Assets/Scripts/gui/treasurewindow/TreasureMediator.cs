/*
 * Receives the three reply notifications sent by TreasureProxy. Panel info and the record list go
 * to the TreasureWindow held as the view component, and a draw result opens ChestOpenWindow with
 * the item list and draw type. Bodies are cast with as, so a body of another type reaches setData
 * or setRecord as null.
 */
using System.Collections;
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 宝箱窗口的中介:面板信息(花费)、开宝箱记录交给窗口;开出的物品在开宝箱窗口(ChestOpenWindow)里展示
/// </summary>
public class TreasureMediator : Mediator
{
	public const string NAME = "TreasureMediator";

	public TreasureMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public TreasureWindow view
	{
		get { return ViewComponent as TreasureWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rTreasurePanelInfo", "rTreasureRecord", "rDrawTreasure" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rTreasurePanelInfo":
				view.setData(notification.Body as Proto51400902);
				break;
			case "rTreasureRecord":
				view.setRecord(notification.Body as List<ProtoDivineRecord>);
				break;
			case "rDrawTreasure":
				Proto51400903 msg = notification.Body as Proto51400903;
				ChestOpenWindow.getInstance().showWindow(msg.item_list, msg.type);
				break;
		}
	}
}
