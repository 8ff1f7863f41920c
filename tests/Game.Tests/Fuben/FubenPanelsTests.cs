using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class FubenPanelsTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public FubenPanelsTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.nickname = "Hero01";
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// Entering a dungeon of its own info panel (taiXu) counts the reply's seconds down there; the top right's pause stops the count.
		[Fact]
		public void DungeonInfoPanelCountsDownAndPauses()
		{
			// The info panel is built into the top right of a main panel, so a main panel goes
			// under the main UI root first and a top right panel is made on it.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			// Two pushes answer the request: the first has body 1 set to 20401, and the second has
			// body 4 set to 65. Those 65 seconds first read as 1:04 in the check below.
			servers.Reply(10400902, "[{\"id\": 80400901, \"body\": {\"1\": 20401}}, {\"id\": 50400903, \"body\": {\"4\": 65}}]");
			AppFacade.getInstance().SendNotification("sExchallengeFuben", new System.Collections.Generic.List<int> { 20400, 0, 0 });
			Assert.True(GameServers.RunUntil(() => TaiXuInfoPanel.instance != null && Taps.Text("lblLeftTime") == "剩余时间：1:04"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLeftTime") == "剩余时间：0:59"));
			// Below one minute the label turns red.
			Assert.Equal(Color.red, Taps.Find("lblLeftTime").GetComponent<UILabel>().color);
			Taps.Click("pauseAndExit/btnPause");
			Assert.True(GameServers.RunUntil(() => Taps.Find("pauseAndExit/btnStart") != null));
			// Seventy frames pass while paused, and the text still reads 0:59, so the count did
			// not move.
			GameServers.RunFrames(70);
			Assert.Equal("剩余时间：0:59", Taps.Text("lblLeftTime"));
			// leaving the dungeon takes its panel away
			AppFacade.getInstance().SendNotification("sFubenExit");
			Assert.True(GameServers.RunUntil(() => TaiXuInfoPanel.instance == null));
		}

		// A zhanyao level already passed today is not entered again.
		[Fact]
		public void PassedLevelIsNotEnteredAgain()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("level1-1") != null));
			Taps.Click("level1-1");
			Assert.True(GameServers.RunUntil(() => Taps.Text("LevelDetail/lblTitle") == "第1关 妖林入口"));
			GameServers.RunFrames(2);
			Taps.ClickText("进入", "LevelDetail");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]今日已通关[-]"));
			// The scene is still the main city, so the passed level was not entered.
			Assert.Equal(10100, PlayerData.getInstance().data.sceneId);
		}

		// The card end tip greets the player and shows the ending card's kind.
		[Fact]
		public void CardEndTipShowsThePlayerAndTheCard()
		{
			CardEndTip.getInstance().showWindow(1);
			Assert.True(GameServers.RunUntil(() => Taps.Find("CardEndTip") != null && CardEndTip.instance.GetComponentsInChildren<UILabel>().Length > 2));
			Assert.Contains(CardEndTip.instance.GetComponentsInChildren<UILabel>(), l => l.text == "尊敬的[ffbb00]Hero01[-]");
			Assert.Contains(CardEndTip.instance.GetComponentsInChildren<UIAtlasSimpleBg>(), b => b.Url.EndsWith("extreme_card"));
		}

		// The rank utility shows its panel on demand and hides it only once made.
		[Fact]
		public void RankUtilShowsAndHidesItsPanel()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			// Hiding before any panel exists makes none.
			FubenRankUtil.showPanel(false);
			Assert.Null(FubenRankPanel.instance);
			FubenRankUtil.showPanel(true);
			Assert.NotNull(Taps.Find("FubenRankPanel"));
			// Once the panel is made, hiding it takes it out of the scene.
			FubenRankUtil.showPanel(false);
			Assert.Null(Taps.Find("FubenRankPanel"));
			FubenRankUtil.showFactionWarPanel(true);
			Assert.NotNull(Taps.Find("FactionWarInfoPanel"));
		}
	}
}
