/*
 * Forwards six notifications by name to FactionFightingWindow methods. Window opening and the
 * player and faction lists pass the body along. Registration, award and the result-list notice
 * call methods that take no arguments.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 天地宝库窗口：把代理的返回交给窗口
/// </summary>
public class FactionFightingMediator : Mediator
{
	public new const string NAME = "FactionFightingMediator";

	public FactionFightingMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	/// <summary>
	/// Re-casts the view component on every access instead of caching it.
	/// </summary>
	public FactionFightingWindow view
	{
		get { return ViewComponent as FactionFightingWindow; }
	}

	/// <summary>
	/// A notification whose name is missing from this list never reaches HandleNotification.
	/// </summary>
	public override IList<string> ListNotificationInterests()
	{
		return new List<string> {
			"rOpenFactionFightingWindow",
			"rRegisterFactionFighting",
			"rGetFactionFightingPlayerList",
			"rGetFactionFightingFactionList",
			"rGetFactionFightingAward",
			"onFactionFightingResultListNoti",
		};
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
		case "rOpenFactionFightingWindow":
			view.setUIData(notification.Body);
			break;
		case "rRegisterFactionFighting":
			view.rRegisterFactionFighting();
			break;
		case "rGetFactionFightingPlayerList":
			view.rGetFactionFightingPlayerList(notification.Body);
			break;
		case "rGetFactionFightingFactionList":
			view.rGetFactionFightingFactionList(notification.Body);
			break;
		case "rGetFactionFightingAward":
			view.rGetFactionFightingAward();
			break;
		case "onFactionFightingResultListNoti":
			view.onFactionFightingResultListNoti();
			break;
		}
	}
}
