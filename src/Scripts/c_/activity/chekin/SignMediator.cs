/*
 * Connects SignWindow to the welfare notifications. rGetWelfareInfo rebuilds the day cells from a
 * List<SignVo>, and rGetWelfareIndex only refreshes the existing cells. The window registers this
 * mediator in OnStart and removes it in destroy.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class SignMediator : Mediator
{
	public new const string NAME = "SignMediator";

	public SignMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public SignWindow getView()
	{
		return ViewComponent as SignWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetWelfareInfo", "rGetWelfareIndex" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rGetWelfareInfo":
				getView().setData(notification.Body as List<SignVo>);
				break;
			case "rGetWelfareIndex":
				getView().refresh();
				break;
		}
	}
}
