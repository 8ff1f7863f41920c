/*
 * Connects MallWindow to mall notifications. It subscribes to five names and calls one MallWindow
 * method for each, passing the body. For UpdateMoney the body is ignored and the money is simply
 * refreshed.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 商城窗口的中介
/// </summary>
public class MallMediator : Mediator
{
	public const string NAME = "MallMediator";

	public MallMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public MallWindow view
	{
		// Null if the view component is not a MallWindow.
		get { return ViewComponent as MallWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rGetMallInfo");
		list.Add("clickMallItem");
		list.Add("buyInfo");
		list.Add("rMallBuy");
		list.Add("UpdateMoney");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rGetMallInfo":
			view.setData(body);
			break;
		case "clickMallItem":
			view.setClickMallItem(body);
			break;
		case "buyInfo":
			view.setBuyInfo(body);
			break;
		case "rMallBuy":
			view.refreshLeftNum(body);
			break;
		case "UpdateMoney":
			view.setMoney();
			break;
		}
	}
}
