using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 星辰大海 from the activity window: qualification (10401203), entering (10401202, with the push of the attackers),
	// the vote window (10401204, a vote 11402001), the ranking (10401205) and the pushes of the end (80401204).
	[Collection("Engine")]
	public class TowardsWelkinTests : IDisposable
	{
		const string Act = "activity/content/dragList/panel/list/";
		const string Cell = "TowardsWelkinWindow/content/VoteList/panel/list/item0/";
		readonly GameServers servers = new GameServers();

		public TowardsWelkinTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new ActivityProxy());
			AppFacade.getInstance().RegisterProxy(new TowardsWelkinProxy());
			PlayerData.getInstance().data.lvl = 35;
			PlayerData.getInstance().data.moneyData.copper = 100000;
			// the role model the game scene has loaded for the player: the vote window shows the attacker in it
			bool model = false;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => model = true);
			// The constructor waits for the model, so no test opens the vote window before it is
			// there.
			Assert.True(GameServers.RunUntil(() => model));
			// The list's only activity is 100000019, which is the cell name SelectWelkin taps.
			servers.Reply(10401001, "[{\"id\": 50401001, \"body\": {\"1\": [{\"1\": 100000019, \"2\": 2, \"3\": 0, \"4\": 1800}]}}]");
		}

		public void Dispose()
		{
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		/// <summary>
		/// Opens the activity window, picks 星辰大海 and taps its button once the button reads join.
		/// </summary>
		static void SelectWelkin(string join)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Act + "100000019/nameLabel") == "星辰大海"));
			bool qualified = false;
			// Registered before the tap, so the qualification reply cannot come first and be
			// missed.
			MsgUtil.addEventListener("50401203", evt => qualified = true);
			Taps.Click(Act + "100000019");
			// The label counts only once the qualification reply is in, so a label shown before it
			// cannot pass the wait.
			Assert.True(GameServers.RunUntil(() => qualified && Taps.Text("activity/content/mybutton/label") == join));
			Taps.ClickText(join, "activity/content");
		}

		// Qualified, joining enters: the activity window closes; the attackers pushed with the entering show in the info panel.
		[Fact]
		public void QualifiedPlayerEntersAndSeesTheAttackers()
		{
			// One reply carries both the entering and the attackers' push. State 2 reads 挑战中,
			// state 1 reads 等待中, and field 2 of 3 reads 1V3.
			servers.Reply(10401202, "[{\"id\": 50401202}, {\"id\": 80401201, \"body\": {\"1\": [{\"1\": 1, \"2\": 9001, \"3\": \"云天河\", \"4\": 2}, {\"1\": 2, \"2\": 9002, \"3\": \"韩菱纱\", \"4\": 1}], \"2\": 3}}]");
			// This static outlives a test, so it is cleared here and the last assert then proves
			// the entering set it.
			TowardsWelkinVO.isFighting = false;
			SelectWelkin("参加");
			Assert.True(GameServers.RunUntil(() => Taps.Text("TowardsWelkinInfoPanel/fighterLabel1") == "云天河"));
			Assert.Equal("挑战中", Taps.Text("TowardsWelkinInfoPanel/statueLabel1"));
			Assert.Equal("等待中", Taps.Text("TowardsWelkinInfoPanel/statueLabel2"));
			Assert.Equal("以一敌三（1V3）", Taps.Text("TowardsWelkinInfoPanel/currentLabel"));
			Assert.True(TowardsWelkinVO.isFighting);
		}

		// From the HUD's icon: joining (10401002) is answered by entering and the player's state push (80401202), which put the
		// dungeon's exit on the top right and the task bar on its dungeon tab; the exit in its scene takes the attackers' panel off,
		// and leaving (10400901: the scene push of 10100) brings the task bar back to its first page (任务, 队伍, 活动).
		[Fact]
		public void HudIconJoinsAndTheExitTakesTheAttackersOff()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			AppFacade.getInstance().SendNotification("sGetActivityListInfo");
			Assert.True(GameServers.RunUntil(() => Taps.Find("activityIconPanel/100000019") != null));
			servers.Reply(10401002, "[{\"id\": 50401202}, {\"id\": 80401202, \"body\": {\"1\": 1}}]");
			Taps.Click("activityIconPanel/100000019");
			Assert.True(GameServers.RunUntil(() => Taps.Text("pauseAndExit/btnExit/gameObject") == "退出"));
			Assert.NotNull(Taps.Find("taskAndTeam/gameObject/fubenPanel"));
			// The player counts as being in the dungeon's scene, and leaving must put it back to
			// 10100.
			PlayerData.getInstance().data.sceneId = 40201;
			servers.Reply(19900001, "[{\"id\": 80401201, \"body\": {\"1\": [{\"1\": 1, \"2\": 9003, \"3\": \"柳梦璃\", \"4\": 2}], \"2\": 1}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Text("TowardsWelkinInfoPanel/fighterLabel1") == "柳梦璃"));

			Taps.Click("pauseAndExit/btnExit");
			Assert.True(GameServers.RunUntil(() => Taps.Find("myAlert/content/mybutton") != null));
			// One frame lets the alert's button start before it is tapped.
			GameServers.RunFrames(1);
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("TowardsWelkinInfoPanel") == null && PlayerData.getInstance().data.sceneId == 10100));
			Assert.Null(Taps.Find("taskAndTeam/gameObject/fubenPanel"));
			Assert.NotNull(Taps.Find("taskAndTeam").GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.text == "活动" && l.gameObject.activeInHierarchy));
		}

		// Not qualified, the button watches: the vote window shows the attacker, the defenders and the stakes;
		// a vote without a sum is refused, a vote of 10000 raises the attacker's side.
		[Fact]
		public void WatcherVotesForTheAttacker()
		{
			// Field 1 of 1 with field 2 of 0 makes the button read 观战. The closed-activity test
			// sends 0 for both and gets an alert instead.
			servers.Reply(10401203, "[{\"id\": 50401203, \"body\": {\"1\": 1, \"2\": 0}}]");
			SelectWelkin("观战");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cell + "playerName") == "云天河"));
			GameServers.RunFrames(2);
			Assert.Equal("慕容紫英", Taps.Text(Cell + "grid/defenceLabel_0"));
			Assert.Equal("[481a1b]总投注：[-]     [e0d012]120000[-]", Taps.Text(Cell + "totalMoney2"));

			Taps.Click(Cell + "voteBtn1");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请选择投注数额[-]"));
			Taps.Click(Cell + "numInput1");
			Taps.Click(Cell + "numInput1/list/item1");
			Taps.Click(Cell + "voteBtn1");
			// totalMoney1's label has one more space than totalMoney2's, and the comparison is
			// exact.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cell + "totalMoney1") == "[481a1b]总投注：[-]      [e0d012]60000[-]"));
		}

		// The ranking lists the scores and the player's own row; its button goes back to the votes.
		[Fact]
		public void RankingListsScoresAndMyRow()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinRankWin"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("VoteList/panel/list/item0/nameLabel") == "云天河"));
			Assert.Equal("300", Taps.Text("VoteList/panel/list/item0/scoreLabel"));
			Assert.Equal("韩菱纱", Taps.Text("myRanking/nameLabel"));

			Taps.Click("TowardsWelkinRankWin/content/voteBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cell + "playerName") == "云天河"));
			Assert.Null(Taps.Find("TowardsWelkinRankWin"));
		}

		// The end of the activity (type 2) shows the end window, which closes by itself; a win (type 4) alerts the score.
		[Fact]
		public void EndAndWinPushesShowTheirWindows()
		{
			// Two pushes come in one reply. Type 2 opens the end window, and type 4 alerts its
			// field 3 (120) as the score.
			servers.Reply(19900001, "[{\"id\": 80401204, \"body\": {\"1\": 2}}, {\"id\": 80401204, \"body\": {\"1\": 4, \"3\": 120}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("TWEndWindow") != null));
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "恭喜你获得120分"));
			// The end window closes by itself, so this wait (12000) is longer than the others.
			Assert.True(GameServers.RunUntil(() => Taps.Find("TWEndWindow") == null, 12000));
		}

		// While the activity runs (state 1) with two attackers, the vote window turns to the second once and stays: two page markers.
		[Fact]
		public void RunningVoteWindowWithTwoAttackersStopsAtTheSecond()
		{
			int replies = 0;
			// Counts every vote-info reply: the opening asks once, and the turn to the second
			// attacker asks once more.
			MsgUtil.addEventListener("50401204", evt => replies++);
			// Field 10 of 1 is the running state, and field 11 lists the two attackers, one page
			// marker each.
			servers.Reply(10401204, "[{\"id\": 50401204, \"body\": {\"1\": 9001, \"5\": {\"1\": 9001, \"2\": \"云天河\", \"3\": 50}, \"10\": 1, \"11\": [9001, 9002]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow"));
			Assert.True(GameServers.RunUntil(() => replies >= 2));
			// Nothing more comes within 2000, so the window does not keep turning past the second
			// attacker.
			Assert.False(GameServers.RunUntil(() => replies > 2, 2000));
			Assert.Equal(2, Taps.Find("TowardsWelkinWindow").GetComponentsInChildren<MailPagePrb>().Length);
		}

		// A closed activity only alerts; a refused vote-info request closes the vote window.
		[Fact]
		public void ClosedActivityAlertsAndARefusedVoteInfoClosesTheWindow()
		{
			servers.Reply(10401203, "[{\"id\": 50401203, \"body\": {\"1\": 0, \"2\": 0}}]");
			SelectWelkin("观战");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]活动尚未开启[-]"));
			// The alert leaves the activity window open.
			Assert.NotNull(Taps.Find("activity"));

			bool refused = false;
			MsgUtil.addEventListener("50401204", evt => refused = true);
			servers.Reply(10401204, "[{\"id\": 50401204, \"error\": 1}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TowardsWelkinWindow"));
			// The window opens at once, before the reply, and the refusal then closes it.
			Assert.NotNull(Taps.Find("TowardsWelkinWindow"));
			Assert.True(GameServers.RunUntil(() => refused));
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("TowardsWelkinWindow"));
		}
	}
}
