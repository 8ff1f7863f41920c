/*
 * Redraws a PlayerInfoWindow each time "rSlaughter" arrives, which PlayerInfoProxy sends only
 * after it has stored the new values in PlayerData.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 人物窗口的通讯器:自己的属性到了就刷新窗口
/// </summary>
public class PlayerInfoMediator : Mediator
{
	public new const string NAME = "PlayerInfoMediator";

	public PlayerInfoMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rSlaughter" };
	}

	public override void HandleNotification(INotification notification)
	{
		(ViewComponent as PlayerInfoWindow).setPlayerData();
	}
}
