/*
 * Listens for the five reply notifications that FeedBackProxy sends. It hands each body to either
 * the feedback panel or the reply panel of the wrapped customer service window.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 客服窗口:留言草稿、提交结果交给留言页,回复列表、阅读、评价交给回复页
/// </summary>
public class FeedBackMediator : Mediator
{
	public const string NAME = "FeedBackMediator";

	public FeedBackMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	private CustomServiceWindow view
	{
		get { return ViewComponent as CustomServiceWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rOpenFeedBack", "rSubmitFb", "rOpenReply", "rReadReply", "rAssess" };
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rOpenFeedBack":
			// A body that is not a Hashtable reaches the panel as null because of the as cast.
			view.tabbed.getPanel<FeedBackPanel>().setData(body as Hashtable);
			break;
		case "rSubmitFb":
			view.tabbed.getPanel<FeedBackPanel>().rSubmit(body);
			break;
		case "rOpenReply":
			view.tabbed.getPanel<ReplyPanel>().setData(body);
			break;
		case "rReadReply":
			// The reply panel re-sorts using the Hashtable whose list key holds the records
			// returned for the read request.
			view.tabbed.getPanel<ReplyPanel>().ReSort(body as Hashtable);
			break;
		case "rAssess":
			view.tabbed.getPanel<ReplyPanel>().rAssess(body);
			break;
		}
	}
}
