/*
 * Listens only for "rGetTopWarRank" and hands its body unchanged to the rank window's setDatas.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 巅峰战场排名窗口的中介:排名数据交给窗口
/// </summary>
public class TopWarMediator : Mediator
{
	public new const string NAME = "TopWarMediator";

	public TopWarMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public TopWarRankWindow view
	{
		// Null when the view component is not a TopWarRankWindow, and the handler below would then
		// throw.
		get { return ViewComponent as TopWarRankWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetTopWarRank" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rGetTopWarRank":
				view.setDatas(notification.Body);
				break;
		}
	}
}
