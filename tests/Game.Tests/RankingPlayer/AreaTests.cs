using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Proto;
using Xunit;

namespace Game.Tests.RankingPlayer
{
	[Collection("Engine")]
	public class AreaTests : IDisposable
	{
		/// <summary>
		/// Paths are relative to the arena window's root and its challenge list.
		/// </summary>
		const string Win = "area/content/", List = Win + "dragList/panel/list/";
		static readonly AppFacade facade = AppFacade.getInstance();	// built before the servers' reset, its proxies registered once below
		readonly GameServers servers = new GameServers();
		Proto10101005 challenged;

		public AreaTests()
		{
			servers.Connect();
			facade.RegisterProxy(new AreaProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.roleId = 100001;
			DebugConfig.isDebug = true;
			// Only the challenge message is kept, so challenged stays null until a challenge is
			// actually sent.
			DebugConfig.msgFun = (msg, type, body) => { if (msg is Proto10101005) challenged = (Proto10101005)msg; };
		}

		public void Dispose()
		{
			DebugConfig.isDebug = false;
			DebugConfig.msgFun = null;
			// The tips window's dictionary is static and would otherwise carry into the next test.
			NoMoreTipsWindow.tipsDic2.Clear();
			// The facade is shared across tests, so the mediator is removed here and built afresh
			// by the next test's Open.
			facade.RemoveMediator(AreaMediator.NAME);
			servers.Dispose();
		}

		// The settings' help lists the arena among the ways to copper; its button opens the arena window.
		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			GameServers.RunFrames(3);
			Taps.Click("SettingWindowPanel/SettingWindow/1");
			Assert.True(GameServers.RunUntil(() => Taps.Text("gameObject/3/gameObject") == "我要铜钱"));
			Taps.Click("gameObject/3");
			Assert.True(GameServers.RunUntil(() => Taps.Text("dragList/panel/list/item1/itemName") == "竞技场" && Taps.Find("item1/goBtn/label") != null));
			Taps.Click("dragList/panel/list/item1/goBtn");
			// Waiting for item3's challenge label means the list is built before any test clicks
			// into it.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "rankText") == "排名：5" && Taps.Find(List + "item3/challengeBtn/label") != null));
		}

		// The window shows the hero's place, tries, rewards and the last fight, and the players above (the hero's own
		// place and an empty place cannot be challenged).
		[Fact]
		public void HelpOpensTheArenaWithTheServersStandings()
		{
			Open();
			Assert.Equal("剩余次数：3", Taps.Text(Win + "leftTimeText"));
			Assert.Equal("120", Taps.Text(Win + "reward1Text"));
			// The reply carries the fight's time as Unix seconds, and the window shows it in local
			// time, so the expected text is built the same way to hold in any time zone.
			string time = DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime.ToString("MM-dd HH:mm");
			Assert.Equal(time + " 你挑战碧瑶胜利，排名升至5\n", Taps.Text(Win + "bottomTipText"));
			Assert.Equal("剑圣", Taps.Text(List + "item3/nameLabel"));
			Assert.NotNull(Taps.Find(List + "item3/challengeBtn"));
			Assert.Equal("虚位以待", Taps.Text(List + "item0/nameLabel"));
			Assert.Null(Taps.Find(List + "item0/challengeBtn"));
			Assert.Null(Taps.Find(List + "item1/challengeBtn"));
		}

		// A challenge goes to the server for that player; the result shows as won or lost and the standings are asked again.
		[Fact]
		public void ChallengeShowsTheResult()
		{
			Open();
			Taps.Click(List + "item3/challengeBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("AreaKo/koImage") != null));
			Assert.Equal(200001, challenged.role_id);
			Assert.Equal("areaWin", Taps.Find("AreaKo/koImage").GetComponent<UISprite>().spriteName);
			Assert.True(AreaUtil.isWin);
		}

		// With no tries left a challenge first offers to buy one; bought, the challenge goes on. While cooling down it
		// first offers to clear the cooldown.
		[Fact]
		public void NoTriesOrCoolingDownAsksFirst()
		{
			// These standings leave no tries and a cooldown running, so both prompts come up in
			// turn.
			servers.Reply(10101001, "[{\"id\": 50101001, \"body\": {\"1\": 5, \"3\": 0, \"4\": 30, \"9\": 10, \"10\": [{\"1\": 200001, \"2\": \"剑圣\", \"6\": 1}]}}]");
			Open();
			Taps.Click(List + "item3/challengeBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel") == "今日挑战次数已用完，是否花费10元宝购买一次？"));
			// A few frames pass so the prompt's buttons are in place before the click.
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "leftTimeText") == "剩余次数：1"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel") == "是否花费5元宝清除挑战冷却？"));
			// Buying a try does not send the challenge by itself, because the cooldown prompt
			// comes first.
			Assert.Null(challenged);
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => challenged != null));
		}
	}
}
