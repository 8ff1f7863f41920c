using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.MountWing
{
	[Collection("Engine")]
	public class WingTests : IDisposable
	{
		readonly GameServers servers;

		public WingTests()
		{
			AppFacade.getInstance();	// made before the servers drop every listener: only the proxy below listens
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new WingProxy());
			PlayerData.getInstance().data.lvl = 30;
			// the page turns the hero's own model, which the scene has loaded before (career 1's, blank here)
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			// The model is loaded directly through LoadManager, with no scene bringing it in; the
			// wing page needs it loaded before it opens.
			bool heroLoaded = false;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => heroLoaded = true);
			Assert.True(GameServers.RunUntil(() => heroLoaded));
		}

		public void Dispose()
		{
			AppFacade.getInstance().RemoveMediator(WingMediator.NAME);
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			// This static dictionary is filled through the tips window; it is cleared so the next
			// test starts with it empty.
			NoMoreTipsWindow.tipsDic2.Clear();
			servers.Dispose();
		}

		// The role window's list opens the wing window on the worn wing's page: its level, progress and cost.
		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("wingWindow"));
			// The worn wing's page is ready once both the title (level 3) and the bar (50/300)
			// show.
			Assert.True(GameServers.RunUntil(() => Taps.Text("activityObj/title") == "幻妖之翼 3级" && Taps.Text("activityObj/bar/label") == "50/300"));
			Assert.Equal("消耗：[ff00ff]仙羽之灵[-]x4", Taps.Text("activityObj/itemCostLabel"));
		}

		// Lacking feathers, raising the level asks before buying them with gold; confirmed, 11401902 answers the new level.
		// A refused raise (error code) leaves the page as it was.
		[Fact]
		public void RaisingTheLevelAsksForTheMissingFeathers()
		{
			Open();
			// Error 3 refuses the raise; the reply is set before the click that sends 11401902.
			servers.Reply(11401902, "[{\"id\": 51401902, \"error\": 3, \"body\": {\"1\": 1, \"2\": 4}}]");
			Taps.Click("activityObj/lvlUpBtn");
			GameServers.RunFrames(3);
			// 4 feathers are missing, the x4 cost from Open, and buying them costs 40 gold.
			Assert.Equal("材料不足，是否花费40元宝购买4个[ff00ff]仙羽之灵[-]？", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));
			Taps.ClickText("确定", "NoMoreTipsWindow");
			// 20 frames give the refused answer time to arrive; the page must still read level 3.
			GameServers.RunFrames(20);
			Assert.Equal("幻妖之翼 3级", Taps.Text("activityObj/title"));

			// Without an error code, the body's 4 and 10 show as 4级 and 10/400.
			servers.Reply(11401902, "[{\"id\": 51401902, \"body\": {\"1\": 1, \"2\": 4, \"3\": 10}}]");
			Taps.Click("activityObj/lvlUpBtn");
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activityObj/title") == "幻妖之翼 4级"));
			Assert.Equal("10/400", Taps.Text("activityObj/bar/label"));
		}

		// The worn wing can be hidden, and worn again (11401903 answers the wing worn, 0 for none).
		[Fact]
		public void HidingAndWearingTheWing()
		{
			Open();
			Assert.Equal("隐 藏", Taps.Text("activityObj/hideBtn/label"));
			Taps.Click("activityObj/hideBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activityObj/equipBtn/label") == "穿 戴"));
			// Hiding sets wingId to 0, meaning no wing is worn.
			Assert.Equal(0, PlayerData.getInstance().data.wingId);

			// The answer names wing 1 as worn; its level, 3, comes back into wingLvl.
			servers.Reply(11401903, "[{\"id\": 51401903, \"body\": {\"1\": 1}}]");
			Taps.Click("activityObj/equipBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activityObj/hideBtn/label") == "隐 藏"));
			Assert.Equal(3, PlayerData.getInstance().data.wingLvl);
		}

		// A wing not yet had shows how to get it; activating it makes it the second wing had, and the first one got
		// plays the fullscreen show (80401304).
		[Fact]
		public void ActivatingTheNextWing()
		{
			Open();
			Taps.ClickText("青灵之翼");
			Assert.True(GameServers.RunUntil(() => Taps.Text("unActivityObj/CurrentLabel") == "青灵之翼未激活，激活青灵之翼后获得以下属性"));
			Assert.Contains("幻妖之翼达到5级", Taps.Text("unActivityObj/describeLabel"));
			GameServers.RunFrames(2);

			// One reply activates wing 2 at level 1, and its 80401304 push plays the first-got
			// show.
			servers.Reply(11401902, "[{\"id\": 51401902, \"body\": {\"1\": 2, \"2\": 1}}, {\"id\": 80401304, \"body\": {\"1\": 2}}]");
			Taps.Click("unActivityObj/activityBtn");
			GameServers.RunFrames(3);
			// Activating asks for confirmation before anything is sent.
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activityObj/title") == "青灵之翼 1级"));
			Assert.Equal(2, WingVO.wingInfoList.Count);
			Assert.IsType<FirstEquipWingEffect>(GlobalVar.fullscreenEffect);
		}
	}
}
