/*
 * Forwards ranking list and model replies from the proxy to the window.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 排行榜窗口的通讯器:名次列表和模型外观交给窗口
/// </summary>
public class RankingMediator : Mediator
{
	public new const string NAME = "RankingMediator";

	public RankingMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public RankingWindow getView()
	{
		return ViewComponent as RankingWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetRankList", "rSetRankingModel" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rGetRankList":
				// The body is the Hashtable built by RankingProxy.rGetHangList, passed on as an
				// object.
				getView().setDatas(notification.Body);
				break;
			case "rSetRankingModel":
				// A body of any other type reaches setModel as null.
				getView().setModel(notification.Body as Proto50100702);
				break;
		}
	}
}
