/*
 * Passes four sworn notifications to the SwornWindow it wraps: panel data, return to the first
 * page, mission data and the tips view. Bodies are cast with as, so a body of another type arrives
 * as null.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
public class SwornMediator : Mediator {
	public new const string NAME = "SwornMediator";
	
	public SwornMediator(object viewComponent):base(NAME,viewComponent) {
	}
	
	/// <summary>
	/// Null when the view component is not a SwornWindow.
	/// </summary>
	public SwornWindow view {
		get { return ViewComponent as SwornWindow; }
	}
	
	public override IList<string> ListNotificationInterests() {
		List<string> notificationList = new List<string>();
		notificationList.Add("rOpenSwornPanel");	//弹出结义面板
		notificationList.Add("returnSwornPanel");	//回到结义面板第一页
		notificationList.Add("rOpenSwornMissionPanel");//弹出结义任务面板
		notificationList.Add("sSwornShowTips");//查看攻略
		return notificationList;
	}
	
	public override void HandleNotification(INotification notification) {
		string name = notification.Name;
		object body = notification.Body;
		
		switch (name) {
		case "rOpenSwornPanel":
			view.setSwornPanel(body as Proto50101702);
			break;
		case "returnSwornPanel":
			view.returnSwornPanel();
			break;
		case "rOpenSwornMissionPanel":
			view.setSwornMissionPanel(body as Proto50101707);
			break;
		case "sSwornShowTips":
			view.showTips();
			break;
		}
	}
}
