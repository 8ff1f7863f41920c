/*
 * Passes friend replies from FriendProxy to the tab panels of FriendWindow, which registers this
 * mediator on start and removes it on destroy. Each reply goes to the panel that shows that list.
 * The friend list feeds both FriendPanel and FriendManager, so both stay in step.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 好友窗口:名单、查找结果、体力的数据交给各页
/// </summary>
public class FriendMediator : Mediator
{
	public const string NAME = "FriendMediator";

	public FriendMediator(object viewComponent) : base(NAME, viewComponent)
	{
	}

	private FriendWindow view
	{
		get { return ViewComponent as FriendWindow; }
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "rGoodFriendInfo", "rBlackInfo", "rFoesInfo", "rPowerInfo", "rFriendPushInfo", "rFindFriend", "rAddFriendToList" };
	}

	public override void HandleNotification(INotification notification)
	{
		object body = notification.Body;
		switch (notification.Name)
		{
		case "rGoodFriendInfo":
			view.tabbed.getPanel<FriendPanel>().setData(body);
			view.tabbed.getPanel<FriendManager>().setData(body);
			break;
		case "rBlackInfo":
			view.tabbed.getPanel<BlackFriend>().setData(body);
			break;
		case "rFoesInfo":
			view.tabbed.getPanel<FoesPanel>().setData(body);
			break;
		case "rPowerInfo":
			view.tabbed.getPanel<FriendPanel>().SetPower(body);
			break;
		case "rFriendPushInfo":
			view.tabbed.getPanel<FindFriend>().setData(body);
			break;
		case "rFindFriend":
			view.tabbed.getPanel<FindFriend>().setFindFriendData(body);
			break;
		case "rAddFriendToList":
			// After a successful add, the push list is refreshed only while the find-friend tab is
			// current and a pushed player has been picked. The body, which carries the added list
			// type, is not read here.
			if (FriendUtil.currentWinIndex == FriendUtil.TYPE_FIND_FRIEND_WINDOW && FriendUtil.currentFriendPushInfo != null)
				view.tabbed.getPanel<FindFriend>().refreshDataAfterAdd();
			break;
		}
	}
}
