/*
 * Connects the activity window to the notification bus. The list reply and the push both feed the
 * window's list, and a cell click opens that activity's detail. r_GetTowardsWelikinQulify makes
 * the window update its join button.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 活动窗口的中介
/// </summary>
public class ActivityMediator : Mediator
{
	public const string NAME = "ActivityMediator";

	public ActivityMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public ActivityWindow view
	{
		get { return ViewComponent as ActivityWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> list = new List<string>();
		list.Add("rGetActivityListInfo");
		list.Add("rRefreshActivityList");
		list.Add("clickActivityList");
		list.Add("r_GetTowardsWelikinQulify");
		return list;
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rGetActivityListInfo":
			view.setListData(body);
			break;
		case "rRefreshActivityList":
			view.refreshListData(body);
			break;
		case "clickActivityList":
			// The body is the int activity id that ActivityListCell sends.
			view.setActDetail((int)body);
			break;
		case "r_GetTowardsWelikinQulify":
			view.setJoinBtn();
			break;
		}
	}
}
