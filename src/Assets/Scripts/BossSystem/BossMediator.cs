/*
 * Forwards rBossInfo, with its floor number, to BossMainWindow.setData. It forwards its other
 * interest, showBossModel, to the window's showBossModel. The window registers and removes this
 * mediator itself.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// BOSS 窗口：一页的 BOSS 列表到了
/// </summary>
public class BossMediator : Mediator
{
	public const string NAME = "BossMediator";

	public BossMediator(BossMainWindow view) : base(NAME, view)
	{
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rBossInfo", "showBossModel" };
	}

	public override void HandleNotification(INotification notification)
	{
		BossMainWindow view = ViewComponent as BossMainWindow;
		if (notification.Name == "rBossInfo")
			view.setData((int)notification.Body);
		else
			view.showBossModel();
	}
}
