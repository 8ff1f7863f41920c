/*
 * Forwards the card-flip reply and the fuben list reply to the result popup, casting each body to
 * its proto type. A body of another type reaches the view as null. The mediator name comes from
 * the caller, not from a NAME constant.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Proto;
using UnityEngine;

/// <summary>
/// 副本结算面板：翻牌的奖励、副本剩余次数
/// </summary>
public class FuBenOverMediator : Mediator
{
	public FuBenOverMediator(string mediatorName, Component viewComponent) : base(mediatorName, viewComponent)
	{
	}

	public FuBenOverPopup view
	{
		get { return ViewComponent as FuBenOverPopup; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rTurnCard", "rFubenList" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rTurnCard":
				view.setCardData(notification.Body as Proto50400910);
				break;
			case "rFubenList":
				view.onLeftTime(notification.Body as Proto50400918);
				break;
		}
	}
}
