/*
 * Passes achievement info to the window's category view, and passes category clicks, with the type
 * as an int, to its list view.
 */
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 成就面板的中介:成就信息、点选类别
/// </summary>
public class AchievementMediator : Mediator
{
	public new const string NAME = "AchievementMediator";

	public AchievementMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	public AchievementWindow getView()
	{
		return ViewComponent as AchievementWindow;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGetAchievementInfo", "clickAchievement_Type_List" };
	}

	public override void HandleNotification(INotification notification)
	{
		switch (notification.Name)
		{
			case "rGetAchievementInfo":
				// The body is the Hashtable from AchievementProxy, holding achList and pro_value.
				getView().setTypeData(notification.Body as Hashtable);
				break;
			case "clickAchievement_Type_List":
				getView().setListData((int)notification.Body, true);
				break;
		}
	}
}
