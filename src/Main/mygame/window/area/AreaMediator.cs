/*
 * Passes six arena notifications to AreaWindow methods, unpacking the buy-time price as a boxed
 * int and the double-kill info as a DoubleKillVo.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 竞技场窗口的通讯器
/// </summary>
public class AreaMediator : Mediator
{
	public new const string NAME = "AreaMediator";

	public AreaMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public AreaWindow getView()
	{
		// Null if the view component is not an AreaWindow.
		return ViewComponent as AreaWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rAreaInfo", "rByTimeMoneyInfo", "rByTime", "rClearCoolTime", "rDoubleKillInfo", "judgeTime" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rAreaInfo":
				getView().rAreaInfo();
				break;
			case "rByTimeMoneyInfo":
				// The body must be a boxed int; any other type throws on unboxing.
				getView().rByTimeMoneyInfo((int)notification.Body);
				break;
			case "rByTime":
				getView().rByTime();
				break;
			case "rClearCoolTime":
				getView().rClearCoolTime();
				break;
			case "rDoubleKillInfo":
				getView().rDoubleKillInfo(notification.Body as DoubleKillVo);
				break;
			case "judgeTime":
				getView().judgeTime();
				break;
		}
	}
}
