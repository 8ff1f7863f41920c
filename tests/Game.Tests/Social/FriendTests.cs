using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social
{
	[Collection("Engine")]
	public class FriendTests : IDisposable
	{
		const string Pages = "friend/tabbed/contents/";
		readonly GameServers servers = new GameServers();

		public FriendTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once: a first
			// start-up here registers its own, and these proxies keep what they asked until the reply)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new FriendProxy());
			// A fresh list, so blacklist entries added by one test do not reach the next.
			PlayerData.getInstance().data.friendList = new FriendListVO();
		}

		public void Dispose()
		{
			OperateAlert.getInstance().Dispose();	// notices still queued would hold back the next test's
			servers.Dispose();
		}

		static string Item(string page, int i, string child)
		{
			// Null once the row no longer exists, which the deletion checks rely on.
			return Taps.Text(Pages + page + "/dragList/panel/list/item" + i + "/" + child);
		}

		static void OpenPage(string tab, string page, string firstName)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("friend/tabbed/tabContent") != null && Taps.Find(Pages + "FriendPanel") != null));
			Taps.ClickText(tab, "friend/tabbed/tabContent");
			// Waiting on the first row's name makes sure the page's list has arrived, not just the
			// page.
			Assert.True(GameServers.RunUntil(() => Item(page, 0, "playerNameLabel") == firstName));
		}

		static bool Says(string text)
		{
			return GameServers.RunUntil(() => Notice.Text() == "[ffee02]" + text + "[-]");
		}

		// taps a player of the page and returns the labels of the menu's buttons that show
		static string[] Menu(string page, int i)
		{
			Taps.Click(Pages + page + "/dragList/panel/list/item" + i);
			// Two frames for the menu to build. Only the buttons that show are read, in their
			// order.
			GameServers.RunFrames(2);
			return Taps.Find("FriendMenu").GetComponentsInChildren<Button>().Select(b => b.GetComponentInChildren<UILabel>().text).ToArray();
		}

		// The socialize icon of the HUD opens the friend window on the friend list; a friend's menu deletes him and the list is asked again.
		[Fact]
		public void FriendListFromTheHudAndDeletingAFriend()
		{
			PlayerData.getInstance().data.lvl = 10;
			ExpPanel.getInstance().callShow(10);
			GameServers.RunFrames(2);
			Taps.Click("ExpPanel/ExpSocialize");
			Taps.Click("SocializePanel/friends");
			Assert.True(GameServers.RunUntil(() => Item("FriendPanel", 1, "playerNameLabel") == "赵灵儿"));
			Assert.Equal("李逍遥", Item("FriendPanel", 0, "playerNameLabel"));
			Assert.Equal("1转32级", Item("FriendPanel", 1, "lvLabel"));

			Assert.Equal(new[] { "私聊", "组队", "删除好友", "发送", "查看信息", "拉黑" }, Menu("FriendPanel", 0));
			// The list answered after the deletion holds only 2002, so one row remains.
			servers.Reply(10100160, "[{\"id\": 50100160, \"body\": {\"1\": [{\"1\": 2002, \"2\": \"赵灵儿\", \"4\": 32}]}}]");
			Taps.ClickText("删除好友", "FriendMenu");
			// With the second row gone, the remaining friend moves up to row 0.
			Assert.True(GameServers.RunUntil(() => Item("FriendPanel", 1, "playerNameLabel") == null));
			Assert.Equal("赵灵儿", Item("FriendPanel", 0, "playerNameLabel"));
			Assert.False(Taps.Find("FriendMenu") != null);
		}

		// The friend list shows the strength (switched on in this build) and what may be given and taken; taking it all
		// (10100165) shows the strength the server answers and leaves nothing to take; its line opens the dungeon list on 夜袭之战
		// (22000), marked; below the dungeon's level (30) the line opens nothing.
		[Fact]
		public void StrengthIsShownAndTakenAtOnce()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pages + "FriendPanel/lblCurrent") == "当前体力:40/100"));
			Assert.Equal("可赠送体力次数:3/5", Taps.Text(Pages + "FriendPanel/lblCanSend"));
			// One gift of strength is waiting, so the take-all button shows 1.
			Assert.Equal("1", Taps.Text(Pages + "FriendPanel/btnAutoGet/btnGetNum"));

			Taps.ClickText("一键领取体力", Pages + "FriendPanel");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pages + "FriendPanel/lblCurrent") == "当前体力:45/100"));
			// Once everything is taken, the button is disabled and its count removed.
			Assert.False(Taps.Find(Pages + "FriendPanel/btnAutoGet").GetComponent<Button>().enable);
			Assert.Null(Taps.Find(Pages + "FriendPanel/btnAutoGet/btnGetNum"));
			PlayerData.getInstance().data.sceneId = 10100;
			// Level 29 is one below the dungeon's 30, so tapping the line must open nothing.
			PlayerData.getInstance().data.lvl = 29;
			Taps.Click(Pages + "FriendPanel/lblDes");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("fuBenList"));
			// At 30 the same tap opens the list.
			PlayerData.getInstance().data.lvl = 30;
			Taps.Click(Pages + "FriendPanel/lblDes");
			Assert.True(GameServers.RunUntil(() => Taps.Text("fuBenList/content/22000/lblName") == "夜袭之战"));
			Assert.NotNull(Taps.Find("fuBenList/content/22000/itemSelect"));
			Assert.Null(Taps.Find("fuBenList/content/20100/itemSelect"));
		}

		// Taking a player off the blacklist asks for the list again; an empty list shows its tip.
		[Fact]
		public void BlacklistAndTakingAPlayerOff()
		{
			OpenPage("黑名单", "BlackFriend", "捣蛋鬼");
			Assert.Equal(new[] { "查看信息", "移出黑名单" }, Menu("BlackFriend", 0));
			// 3001 must be on the blacklist before removal, or the later check proves nothing.
			Assert.True(FriendUtil.isBlack(3001));

			// The removal's answer has no body; the list is then asked again and comes back empty.
			servers.Reply(10100161, "[{\"id\": 50100161}]");
			Taps.ClickText("移出黑名单", "FriendMenu");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pages + "BlackFriend/tipLabel") == "黑名单里没有玩家"));
			Assert.False(FriendUtil.isBlack(3001));
		}

		// A foe shows where he is; going to an online foe walks there and closes the window, an offline one is refused.
		[Fact]
		public void FoesAndGoingToThem()
		{
			OpenPage("仇人", "FoesPanel", "杀手");
			Assert.Equal("所在地：青云城", Item("FoesPanel", 0, "posLabel"));
			// An offline foe shows an empty place.
			Assert.Equal("", Item("FoesPanel", 1, "posLabel"));
			Assert.Equal(new[] { "查看信息", "前往" }, Menu("FoesPanel", 1));

			Taps.ClickText("前往", "FriendMenu");
			Assert.True(Says("对方不在线"));

			Menu("FoesPanel", 0);
			Taps.ClickText("前往", "FriendMenu");
			Assert.True(GameServers.RunUntil(() => Taps.Find("friend") == null));
			Assert.Equal(10100, WorldMapUtil.endPoint.sceneId);
			// Going there sets the walk target: scene 10100 at (3000, 1500).
			Assert.Equal(new Vector2(3000, 1500), WorldMapUtil.endPoint.absolute);
		}

		// Adding a recommended player takes him off the recommendations; a name is looked up, a name nobody has is refused.
		[Fact]
		public void FindingAndAddingFriends()
		{
			OpenPage("查找好友", "FindFriend", "云天河");
			Taps.ClickText("加为好友", Pages + "FindFriend");
			// Tapped with no player chosen, the add is refused before any request.
			Assert.True(Says("请先选择推荐的玩家"));

			Taps.Click(Pages + "FindFriend/dragList/panel/list/item0");
			Taps.ClickText("加为好友", Pages + "FindFriend");
			// The added player leaves the list, and the next one moves up to row 0.
			Assert.True(GameServers.RunUntil(() => Item("FindFriend", 0, "playerNameLabel") == "韩菱纱"));

			Taps.ClickText("查找", Pages + "FindFriend");
			// An empty name is refused before any lookup is sent.
			Assert.True(Says("请输入玩家名字"));
			Taps.Find(Pages + "FindFriend/nameInput").GetComponent<UIInput>().value = "慕容紫英";
			Taps.ClickText("查找", Pages + "FindFriend");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pages + "FindFriend/find_playerNameLabel") == "慕容紫英"));
			Assert.Equal("琼华", Taps.Text(Pages + "FindFriend/factionLabel"));

			// The repeated lookup is answered with error 1, read as nobody having the name.
			servers.Reply(10100167, "[{\"id\": 50100167, \"error\": 1}]");
			Taps.ClickText("查找", Pages + "FindFriend");
			Assert.True(Says("查无此人"));
		}

		// Adding a found player who is on the blacklist asks first.
		[Fact]
		public void AddingABlacklistedPlayerAsksFirst()
		{
			// Added before the window opens, so the found player is already blacklisted when 添加 is
			// tapped.
			PlayerData.getInstance().data.friendList.blackList.Add(new FriendVO { id = 6001 });
			OpenPage("查找好友", "FindFriend", "云天河");
			Taps.Find(Pages + "FindFriend/nameInput").GetComponent<UIInput>().value = "慕容紫英";
			Taps.ClickText("查找", Pages + "FindFriend");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pages + "FindFriend/find_playerNameLabel") == "慕容紫英"));
			Taps.ClickText("添加", Pages + "FindFriend");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "该玩家在你的黑名单中，确定加为好友吗？"));
		}

		// The manager deletes the ticked friends after asking; nothing ticked is refused.
		[Fact]
		public void ManagerDeletesTheTickedFriends()
		{
			OpenPage("好友管理", "FriendManager", "李逍遥");
			Taps.ClickText("删除选中", Pages + "FriendManager");
			Assert.True(Says("请先选择好友"));

			Taps.Click(Pages + "FriendManager/dragList/panel/list/item1");
			// The list answered after the deletion holds only 2001, so the ticked friend's row
			// goes.
			servers.Reply(10100160, "[{\"id\": 50100160, \"body\": {\"1\": [{\"1\": 2001, \"2\": \"李逍遥\", \"4\": 45}]}}]");
			Taps.ClickText("删除选中", Pages + "FriendManager");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定删除选中的好友吗？"));
			// Two frames before the alert's button is tapped, so it responds.
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Item("FriendManager", 1, "playerNameLabel") == null));
		}

		// The task bar's third tab asks for the players nearby and lists them with how far they are.
		[Fact]
		public void NearbyPlayersOnTheTaskBar()
		{
			// The task panel is placed under MainPanel.topLeft, which needs the MainPanel.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TaskAndTeamPanel(MainPanel.topLeft);
			GameServers.RunFrames(3);
			// Distances to nearby players are measured from this point.
			GlobalVar.player._currentPoint = new Vector2(1200, 1600);
			// The tab is found by its localized text (111303), and its off-state button is
			// clicked.
			UILabel tab = Taps.Find("taskAndTeam").GetComponentsInChildren<UILabel>().First(l => l.text == LanUtil.getValue(111303));
			Taps.Click(tab.transform.parent.Find("task_btn_off").gameObject);
			const string List = "taskAndTeam/gameObject/dragList/panel/list/";
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item1/playerNameLabel") == "紫萱"));
			Assert.Equal("就在附近", Taps.Text(List + "item0/posLabel"));
			Assert.Equal("距离3屏", Taps.Text(List + "item1/posLabel"));
		}
	}
}
