using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Talisman
{
	[Collection("Engine")]
	public class TalismanTests : IDisposable
	{
		const string Up = "TalismanUpgrade/content/", Soul = "TalismanSoul/content/", Promote = "TalismanPromotePanel/content/";
		/// <summary>
		/// Item paths are relative and go after a window prefix, e.g. Up + Item0 + "qualityLabel".
		/// </summary>
		const string Item0 = "dragList/panel/list/item0/", Item1 = "dragList/panel/list/item1/";
		readonly GameServers servers = new GameServers();

		public TalismanTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new TalismanSoulProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.moneyData = new MoneyVO();	// no copper: the gold asked covers it too
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
		}

		public void Dispose()
		{
			// the windows close with the engine's reset, without their destroy(): take their mediators off, as it would
			AppFacade.getInstance().RemoveMediator(TalismanUpgradeMediator.NAME);
			AppFacade.getInstance().RemoveMediator(TalismanSoulMediator.NAME);
			NoMoreTipsWindow.tipsDic2.Clear();
			servers.Dispose();
		}

		// The play panel of the top right holds the talisman icon; it opens the upgrade window, which lists the talismans of the reply.
		static void OpenUpgrade()
		{
			Taps.Click("funcIconPanel/playFun");
			Taps.Click("PlayFunPanel/talisman");
			// The exp bar is filled from the reply, so it marks the window as ready.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Promote + "expBar/label") == "40/100"));
			Assert.Equal("二阶二星", Taps.Text(Up + Item0 + "qualityLabel"));
		}

		static bool Shows(string path, string sprite)
		{
			// True when any active sprite under the path has the name.
			return Taps.Find(path.TrimEnd('/')).GetComponentsInChildren<UISprite>().Any(s => s.gameObject.activeInHierarchy && s.spriteName == sprite);
		}

		static void OpenSoul()
		{
			OpenUpgrade();
			Taps.Click(Up + "ButtonList/content/TalismanSoul");
			// Both the soul list and the exp bar must show the soul's values before the test goes
			// on.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Soul + Item0 + "qualityLabel") == "下品三星" && Taps.Text(Promote + "expBar/label") == "20/100"));
		}

		[Fact]
		public void UpgradeListsTheTalismansAndRaisesTheChosenOne()
		{
			OpenUpgrade();
			Assert.Equal("天罡符", Taps.Text(Up + "proObj/gameObject"));
			Assert.Equal("Lv1", Taps.Text(Up + "proObj/skillLvlLabel"));

			Taps.Click(Up + "proObj/promoteBtn");
			// The box is ticked before raising; the lacking-material test leaves it off and gets
			// the question.
			Taps.Click(Promote + "autoUseBox");
			Taps.Click(Promote + "handleBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Up + Item0 + "qualityLabel") == "二阶三星"));
			Assert.Equal("0/100", Taps.Text(Promote + "expBar/label"));
			Assert.Equal("equipStar1", Taps.Find(Promote + "star2").GetComponent<UISprite>().spriteName);
		}

		[Fact]
		public void SoulTabShowsTheQualityAndRaisesItWithTheSkill()
		{
			OpenSoul();
			// The upgrade window's content closes once the soul tab opens.
			Assert.True(GameServers.RunUntil(() => Taps.Find("TalismanUpgrade/content") == null));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Soul + "proObj/promoteBtn/label") == "法宝器魂"));

			Taps.Click(Soul + "proObj/promoteBtn");
			Taps.Click(Promote + "autoUseBox");
			Taps.Click(Promote + "handleBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Soul + Item0 + "qualityLabel") == "下品四星"));
			Assert.Equal("下一级：受到攻击时有[00FF00]7%[-]几率抵挡[00FF00]200[-]点伤害", Taps.Text(Promote + "skillDes"));
		}

		// A talisman that may be activated is offered for activation; once active it can be worn, then taken off.
		[Fact]
		public void ActivatingThenWearingATalisman()
		{
			OpenUpgrade();
			Assert.True(Shows(Up + Item1, "canActivity"));
			Taps.Click(Up + "dragList/panel/list/item1");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Up + "activityBtn/label") == "激活"));
			// The fragment label is named by its item id.
			Assert.Equal("[u][ff00ff]法宝残片[-][-]", Taps.Text(Up + "unActivityObj/201300101"));

			Taps.Click(Up + "activityBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Up + "putOn/label") == "佩戴"));
			Assert.Null(Taps.Find(Up + "unActivityObj"));
			Assert.False(Shows(Up + Item1, "canActivity"));

			Taps.Click(Up + "putOn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Up + "putOut/label") == "卸下"));
			Assert.Equal(1, PlayerData.getInstance().data.talismanId);
			// The take-off reply is set before the tap that sends it.
			servers.Reply(11401505, "[{\"id\": 51401505, \"body\": {\"1\": 0}}]");
			Taps.Click(Up + "putOut");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Up + "putOn/label") == "佩戴"));
		}

		// The soul of a talisman below the first rank stage can be neither activated nor raised.
		[Fact]
		public void SoulNeedsTheFirstRankStage()
		{
			// One talisman below the first rank stage. The soul window is opened by notification,
			// not through the upgrade window.
			servers.Reply(11401501, "[{\"id\": 51401501, \"body\": {\"1\": [{\"1\": 1, \"2\": 1, \"3\": 9, \"4\": 1, \"7\": 3, \"9\": 3}]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TalismanSoul"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Soul + Item0 + "qualityLabel") == "下品三星"));
			Assert.Equal("法宝升级到一阶后才可激活器魂", Taps.Text(Soul + "cantActivity"));
			Assert.Null(Taps.Find(Soul + "putOn"));
			Assert.Null(Taps.Find(Soul + "proObj/promoteBtn"));
		}

		// Lacking material, the upgrade asks before spending gold; a refused upgrade (error code) changes nothing.
		[Fact]
		public void LackingMaterialAsksFirstAndARefusalChangesNothing()
		{
			OpenUpgrade();
			Taps.Click(Up + "proObj/promoteBtn");
			// Without the auto-use box, the lacking material brings up the gold question.
			Taps.Click(Promote + "handleBtn");
			GameServers.RunFrames(3);
			Assert.Equal("材料不足，是否花费22元宝补足？", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));

			servers.Reply(11401503, "[{\"id\": 51401503, \"error\": 3, \"body\": {\"1\": {\"1\": 1, \"2\": 1, \"3\": 13}}}]");
			Taps.ClickText("确定", "NoMoreTipsWindow");
			// A refusal changes nothing to wait for, so a fixed number of frames is run.
			GameServers.RunFrames(30);
			Assert.Equal("二阶二星", Taps.Text(Up + Item0 + "qualityLabel"));
		}
	}
}
