/*
 * Receives the five reply notifications that ChangeLifeProxy sends and passes each typed body on.
 * Change-life replies go to this mediator's window, while exchange and quick-buy replies go to the
 * ExchangeBehaviourWindow singleton. A body of another type arrives as null through the as cast.
 */
using System.Collections.Generic;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 渡劫窗口的通讯器,也把修为兑换的返回交给从它打开的兑换窗口
/// </summary>
public class ChangeLifeMediator : Mediator
{
	public new const string NAME = "ChangeLifeMediator";

	public ChangeLifeMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public ChangeLifeWindow getView()
	{
		return ViewComponent as ChangeLifeWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rEnterChangeLife", "rDoChangeLife", "rEnterExchange", "rDoExchange", "rQuickBuy" };
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
			case "rEnterChangeLife":
				getView().setData(body as Proto51402701);
				break;
			case "rDoChangeLife":
				getView().ShowResult(body as Proto51402702);
				break;
			case "rEnterExchange":
				// Goes through the singleton Instance rather than this mediator's own view
				// component.
				ExchangeBehaviourWindow.Instance.setData(body as Proto51402704);
				break;
			case "rDoExchange":
				ExchangeBehaviourWindow.Instance.ShowResult(body as Proto51402703);
				break;
			case "rQuickBuy":
				ExchangeBehaviourWindow.Instance.ShowBuyResult(body as Proto51402705);
				break;
		}
	}
}
