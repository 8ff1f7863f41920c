/*
 * Passes the rJieYuanInfo notification to the marriage window as a Proto50101407 message, the only
 * notification it listens to.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 婚姻窗口的中介:结缘信息交给窗口
/// </summary>
public class MarriageMediator : Mediator
{
	public new const string NAME = "MarriageMediator";

	public MarriageMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public MarriageWindow view
	{
		// Null when the view component is not a MarriageWindow.
		get { return ViewComponent as MarriageWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rJieYuanInfo" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rJieYuanInfo":
				// The body becomes null if it is not a Proto50101407.
				view.setJieYuanInfo(notification.Body as Proto50101407);
				break;
		}
	}
}
