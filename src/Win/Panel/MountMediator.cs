/*
 * Forwards six mount-panel notifications to the MountPanel held by MountWindow, covering mount
 * info, evolution, mounting and dismounting, shape change, and panel money. Bodies are cast with
 * as, so a wrong body type reaches the panel as null.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 坐骑面板的中介:坐骑信息、进阶、骑乘/下马、幻形、补足材料的元宝
/// </summary>
public class MountMediator : Mediator
{
	public const string NAME = "MountMediator";

	public MountMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public MountPanel view
	{
		// The panel is null until MountWindow.OnStart adds it; HandleNotification checks this and
		// ignores notifications until then.
		get { return (this.ViewComponent as MountWindow).panel; }
	}

	public override IList<string> ListNotificationInterests()
	{
		List<string> temp = new List<string>();
		temp.Add("rGetMountInfo");
		temp.Add("rMountEvolution");
		temp.Add("rSitonMount");
		temp.Add("rGetOffMount");
		temp.Add("rChooseMount");
		temp.Add("R_PANEL_MONEY");
		return temp;
	}

	public override void HandleNotification(INotification notification)
	{
		if (view == null)
			return;
		switch (notification.Name)
		{
			case "rGetMountInfo":
				view.setData(notification.Body as MountInfoVO);
				break;
			case "rMountEvolution":
				view.returnEvolution(notification.Body as Proto.Proto51400402);
				break;
			case "rSitonMount":
				view.rSitOnMount();
				break;
			case "rGetOffMount":
				view.rGetOffMount();
				break;
			case "rChooseMount":
				view.rHuanxing();
				break;
			case "R_PANEL_MONEY":
				view.setPanelMoney(notification.Body as Proto.Proto51400152);
				break;
		}
	}
}
