using System.Reflection;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class MainPanelTests : HudServers
	{
		// The gamepad's key 5 (SDKInterface) asks for the bottom bar: the HUD opens it, and closes it on the next press.
		[Fact]
		public void GamepadKeyOpensAndClosesTheBottomBar()
		{
			OpenHud();
			// The exp panel is made first, so the key has a panel to open.
			ExpPanel.getInstance();
			SDKInterface sdk = new GameObject("SDKInterface").AddComponent<SDKInterface>();
			sdk.OnPress("5");
			Assert.True(ExpPanel.isShow);
			Assert.NotNull(Taps.Find("ExpPanel/ExpFaction"));
			// While the bottom bar shows, the bottom left is hidden.
			Assert.False(MainPanel.bottomLeft.activeSelf);
			sdk.OnPress("5");
			Assert.False(ExpPanel.isShow);
			Assert.True(MainPanel.bottomLeft.activeSelf);
		}

		// A window opened over the HUD moves its top right and task bar aside, and the gamepad's bottom bar waits;
		// closing it brings them back.
		[Fact]
		public void WindowMovesTheHudAsideUntilItCloses()
		{
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			SDKInterface sdk = new GameObject("SDKInterface").AddComponent<SDKInterface>();
			Taps.Click("topRightPanel/setting");
			// With the setting window open, the top right moves to (570, 360) and the task bar
			// drops to y -1000.
			Assert.True(GameServers.RunUntil(() => Taps.Find("topRightPanel").transform.localPosition == new Vector3(570, 360, 0)));
			Assert.Equal(-1000, Taps.Find("taskAndTeam").transform.localPosition.y);
			sdk.OnPress("5");
			// While the window is open, key 5 opens nothing.
			Assert.Null(Taps.Find("ExpPanel/ExpFaction"));

			Taps.Click("SettingWindowPanel/frameGo/closeButton");
			Assert.True(GameServers.RunUntil(() => Taps.Find("topRightPanel").transform.localPosition == Vector3.zero));
			sdk.OnPress("5");
			Assert.NotNull(Taps.Find("ExpPanel/ExpFaction"));
		}

		// Entering the game asks the activity list (10401001): the running activities' icons come on the top right, panic
		// buying's opens its window, the escort one the activity window on it; a push of panic buying's end (80401001) takes
		// its icon off and closes its window.
		[Fact]
		public void ActivityListPutsTheRunningActivitiesOnTheHud()
		{
			// All listeners are removed first, and then the activity proxy is registered again.
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new ActivityProxy());
			PlayerData.getInstance().data.nickname = "Hero01";	// named: no naming window over the HUD
			OpenHud();
			new GameObject("GameLoader").AddComponent<GameLoader>();
			Assert.True(GameServers.RunUntil(() => Taps.Find("activityIconPanel/panic") != null));
			Assert.Equal("[b]活动中[/b]", Taps.Text("activityIconPanel/100000019/label"));
			Assert.Equal("[b]活动中[/b]", Taps.Text("activityIconPanel/100000030/label"));
			Taps.Click("activityIconPanel/100000031");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activity/content/container/content/detailText") == "在仙盟领地找护镖使者领取镖车，护送到终点可得奖励。"));
			Taps.Click("activityPanel/frameGo/closeButton");
			Assert.True(GameServers.RunUntil(() => MainPanel.isShowIconState));
			Taps.Click("activityIconPanel/panic");
			Assert.True(GameServers.RunUntil(() => Taps.Find("panicBuying") != null));

			// The end push comes as the answer to request 19900001. It sets activity 100000021 to
			// state 3.
			servers.Reply(19900001, "[{\"id\": 80401001, \"body\": {\"1\": [{\"1\": 100000021, \"2\": 3}]}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("activityIconPanel/panic") == null && Taps.Find("panicBuying") == null));
			Assert.Equal(3, ActivityUtil.actList[100000021].state);
		}

		// The treasure icon (the switch is on in this build) opens the treasure draw.
		[Fact]
		public void TreasureIconOpensTheDraw()
		{
			AppFacade.getInstance().RegisterProxy(new TreasureProxy());
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			Taps.Click("activityIconPanel/treasure");
			Assert.True(GameServers.RunUntil(() => Taps.Text("Treasure/content/btnDrawOnce/lblCostOnce") == "100"));
		}

		// Entering the game the server pushes the role's buffs: the HUD shows one icon each, a tap tells what it gives.
		[Fact]
		public void BuffsPushedOnEnteringShowOnTheHud()
		{
			// The buffs arrive before the HUD opens, and the HUD builds its icons from the buff
			// list.
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100004));
			Assert.True(GameServers.RunUntil(() => BuffProxy.buffList != null && BuffProxy.buffList.Count == 2));
			OpenHud();
			Assert.Equal(2, Taps.Find("topLeft/buffPanel").GetComponentsInChildren<Image>().Length);
			Assert.True(GlobalVar.mainPanel.buffPanel.HasBuff(100900));
			Taps.Click(Taps.Find("topLeft/buffPanel").GetComponentInChildren<Image>().gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Find("introduceWindow") != null
				&& System.Array.Exists(Taps.Find("introduceWindow").GetComponentsInChildren<UILabel>(), l => l.text == "经验加成50%")));
		}

		// Choosing a monster shows its head (name, level, blood) until it is given up.
		[Fact]
		public void ChosenMonsterShowsItsHead()
		{
			OpenHud();
			AnData monster = new AnData { roleId = 9001, kind = AnKind.MONSTER, nickname = "山贼", lvl = 12, hp = 50, maxHp = 200, headSrc = "m1" };
			ThingUtil.addAnimal(monster);
			AppFacade.getInstance().SendNotification("showNpcHead", monster);
			GameObject head = GlobalVar.mainPanel.npcPanel.content;
			Assert.Equal("[山贼]", head.transform.Find("nameLabel").GetComponent<UILabel>().text);
			// 50 of 200 blood shows as 25%.
			Assert.Equal("25%", head.transform.Find("bloodLabel").GetComponent<UILabel>().text);
			Assert.True(head.activeSelf);
			AppFacade.getInstance().SendNotification("hideNpcHead");
			Assert.False(head.activeSelf);
		}

		// The heartbeat every 2.5 s shows the server's time (from its reply) and the round trip.
		[Fact]
		public void PingShowsTheServersTime()
		{
			new GameObject("GameLoader").AddComponent<GameLoader>();
			OpenHud();
			// The server's time is shown in local time, formatted as hours and minutes.
			string time = System.DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("HH:mm");
			Assert.True(GameServers.RunUntil(() => GlobalVar.server_tick == 1700000000 && Taps.Text("PingTips/gameObject").Contains("服务器时间:[00ff00]" + time)));
			Assert.Contains("Ping:", Taps.Text("PingTips/gameObject"));
		}

		// The exp bar shows the share of this level's exp (level config), in eighths.
		[Fact]
		public void ExpBarShowsTheLevelsShare()
		{
			PlayerData.getInstance().data.exp = 5000;
			OpenHud();
			// 566 is the bar's width for 5000 exp at level 10 by the level config.
			Assert.Equal(566, Taps.Find("ExpProgress/Foreground").GetComponent<UISprite>().width);
			Assert.Equal(Color.white, Taps.Find("ExpProgress/lineArray").GetComponentsInChildren<UISprite>()[2].color);
			Assert.Equal(Color.black, Taps.Find("ExpProgress/lineArray").GetComponentsInChildren<UISprite>()[3].color);
		}
	
		// In the faction fight's scene the server's entering push shows both fighters on the HUD, its updates their blood;
		// the top right's icons go while there ("hideTopMenu") and come back outside.
		[Fact]
		public void FactionFightShowsBothFightersAndTheirBlood()
		{
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			PlayerData.getInstance().data.sceneId = 30102;
			AppFacade.getInstance().RegisterProxy(new FactionFightingProxy());
			// The entering push names both fighters (Hero01 at level 12). In the update push, 50
			// of 200 gives fighter 1's 25% and 0 of 300 gives fighter 2's 0%.
			servers.Reply(10100630, "[{\"id\": 80400337, \"body\": {\"1\": 60, \"2\": 2, \"3\": 180, \"4\": {\"1\": 1, \"2\": \"Hero01\", \"5\": 1, \"6\": 12}, "
				+ "\"5\": {\"1\": 2, \"2\": \"碧瑶\", \"5\": 2, \"6\": 1015}}}, {\"id\": 80400340, \"body\": {\"1\": 50, \"2\": 200, \"3\": 10, \"4\": 10, \"5\": 0, \"6\": 300, \"7\": 5, \"8\": 10}}]");
			(AppFacade.getInstance().RetrieveProxy(FactionFightingProxy.NAME) as FactionFightingProxy).sEnterFactionFighting();
			Assert.True(GameServers.RunUntil(() => Taps.Text("FightingInfoPanel/gameObject/persent2") == "0%"));
			Assert.Equal("Hero01", Taps.Text("FightingInfoPanel/gameObject/P1nameLabel"));
			Assert.Equal("LV:12", Taps.Text("FightingInfoPanel/gameObject/lvLabel1"));
			Assert.Equal("碧瑶", Taps.Text("FightingInfoPanel/gameObject/P2nameLabel"));
			Assert.Equal("25%", Taps.Text("FightingInfoPanel/gameObject/persent1"));
			// While in the fight's scene, the map icon is gone.
			Assert.Null(Taps.Find("funcIconPanel/map"));
			PlayerData.getInstance().data.sceneId = 10100;
			// Back in the main city, the check runs again: the fighters' panel goes and the icons
			// return.
			FactionFightingUtil.isInFightingScene();
			Assert.Null(Taps.Find("FightingInfoPanel/gameObject/P1nameLabel"));
			Assert.NotNull(Taps.Find("funcIconPanel/map"));
		}
	
		// Entering the game the task bar foretells the next function the role's level brings near (function notice config);
		// its icon tells more until the tip is tapped away.
		[Fact]
		public void NextFunctionIsForetoldBesideTheTaskBar()
		{
			// The notice's private static instance is cleared, so the notice built here is a fresh
			// one.
			typeof(FunctionNotice).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			PlayerData.getInstance().data.nickname = "Hero01";	// named: no naming window over the HUD
			OpenHud();
			new GameObject("GameLoader").AddComponent<GameLoader>();
			GameServers.RunFrames(2);
			GameObject notice = Taps.Find("FunctionNotice");
			// At level 10, the next function foretold is the mount at level 15.
			Assert.Equal("15级开放：坐骑", notice.GetComponentsInChildren<UILabel>()[0].text);
			Taps.Click(notice.GetComponentInChildren<Image>().gameObject);
			Assert.Equal("15级开放坐骑：骑乘后移动速度大幅提升。", Taps.Text("FunctionNotice/cellbg1/gameObject"));
			Taps.Click("FunctionNotice/cellbg1");
			Assert.Null(Taps.Find("FunctionNotice/cellbg1"));
		}

		// Held and moved, the joystick on the HUD gives the direction (at most one radius); let go it centres again.
		[Fact]
		public void JoystickGivesTheDirectionWhileHeld()
		{
			OpenHud();
			GameObject pad = Taps.Find("joystick/black_bg");
			// The press is at x 100 and the move goes to x 400. Those 300 pixels right are past
			// one radius, so the direction is capped at (1, 0).
			Input.mousePosition = new Vector3(100, 100, 0);
			pad.SendMessage("OnPress", true);
			GameServers.RunFrames(1);
			Input.mousePosition = new Vector3(400, 100, 0);
			GameServers.RunFrames(1);
			Assert.Equal(new Vector2(1, 0), Joystick.position);
			pad.SendMessage("OnPress", false);
			// Letting go centres the joystick at once, with no frame run.
			Assert.Equal(Vector2.zero, Joystick.position);
		}
	}
}
