/*
 * Holds the friend module's shared state and helpers: add-type and page constants, the current
 * page, the picked pushed player and one reused FriendMenu. isBlack scans the cached blacklist.
 * addTo wraps a single id and a type in the Hashtable shape that sAddFriendToList reads. showMenu
 * moves the single menu under the clicked FriendItem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// 好友模块的常量与状态
	/// </summary>
	public class FriendUtil
	{
		// 加入的名单类型(sAddFriendToList 的 type)
		public const int TYPE_GOODFRIEND = 1;
		public const int TYPE_BLACK = 3;

		// 好友窗口的页(按页签顺序)与任务栏的附近玩家页
		public const int TYPE_GOODFRIEND_WINDOW = 0;
		/// <summary>
		/// The page values follow the tab order in FriendWindow: friends 0, find 1, blacklist 2,
		/// foes 3, manage 4.
		/// </summary>
		public const int TYPE_FIND_FRIEND_WINDOW = 1;
		public const int TYPE_BLACK_WINDOW = 2;
		public const int TYPE_FOES_WINDOW = 3;
		public const int TYPE_FRIEND_MANAGE_WINDOW = 4;
		public const int TYPE_NEAR_WINDOW = 5;
		public const int TYPE_FRIEND_POPUP = 6;		//选好友的弹窗(赠送、写邮件)

		public static int currentWinIndex = TYPE_GOODFRIEND_WINDOW;	//当前显示的页
		public static int friendMenuDepth = 0;						//操作菜单的层级
		public static FriendVO currentFriendPushInfo;				//推荐列表里选中的玩家
		private static FriendMenu menu;								//名单里玩家的操作菜单

		/// <summary>
		/// 是否在黑名单里
		/// </summary>
		public static bool isBlack(long id)
		{
			foreach (object o in PlayerData.getInstance().data.friendList.blackList)
			{
				// Every entry must be a FriendVO; a null entry or another type throws here. An
				// empty blacklist returns false.
				if ((o as FriendVO).id == id)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 把玩家加入好友(TYPE_GOODFRIEND)或黑名单(TYPE_BLACK)
		/// </summary>
		public static void addTo(long id, int type)
		{
			Hashtable h = new Hashtable();
			h.Add("list", new List<long> { id });
			h.Add("type", type);
			AppFacade.getInstance().SendNotification("sAddFriendToList", h);
		}

		/// <summary>
		/// 点了名单里的玩家:在点中的格子旁显示操作菜单
		/// </summary>
		public static void showMenu(FriendVO vo)
		{
			if (UICamera.currentTouch == null) return;	// 代码选中的(如加好友后),不是点的:不显示菜单
			// The touched object must sit under a FriendItem, otherwise cell is null and the lines
			// below throw.
			FriendItem cell = UICamera.currentTouch.current.GetComponentInParent<FriendItem>();
			// The menu is created once, under the first clicked cell. After that it is reparented
			// to each clicked cell and placed 400 right and 60 up from it.
			if (menu == null)
				menu = UICreate.create<FriendMenu>(cell.gameObject);
			menu.transform.parent = cell.transform;
			menu.transform.localPosition = new Vector3(400, 60, -20);
			menu.gameObject.SetActive(true);
			// The menu takes the depth stored in friendMenuDepth, so that value must be set before
			// the menu is shown.
			menu.setDepth(friendMenuDepth);
			menu.setData(vo);
		}

		public static void showLightBg(GameObject parent, bool isShow, int x = 0, int y = 0, int z = 0, int w = 200, int h = 200, int depth = 0)
		{
			// Only forwards to FactionUtil.showLightBg with the same arguments and defaults.
			FactionUtil.showLightBg(parent, isShow, x, y, z, w, h, depth);
		}
	}
}
