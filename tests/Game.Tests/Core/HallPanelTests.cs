using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class HallPanelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose()
		{
			// The introduction window is a static instance that the welfare test leaves open.
			// Destroying it keeps it out of later tests.
			if (IntroduceWindow.instance != null) IntroduceWindow.instance.destroy();
			servers.Dispose();
		}

		// The faction hall as the faction window's tab holds it: level line, experience bar, the faction's activity icons.
		[Theory]
		[InlineData(2, "仙盟等级：2级，还需250经验升到3级")]
		[InlineData(10, "仙盟等级：10级(已满级)")]
		public void HallShowsTheFactionLevelAndItsActivities(int lvl, string line)
		{
			FactionVo faction = PlayerData.getInstance().data.factionVo;
			faction.lvl = lvl;
			// With 150 of 400 experience, level 2 needs 400 − 150 = 250 more. At level 10 the line
			// reads as full instead.
			faction.currentExp = 150;
			faction.totalExp = 400;
			GameObject tab = new GameObject("hall");
			// Put under the window root so the Taps paths start at "hall".
			tab.transform.parent = DataUtils.getWindowUIGo.transform;
			tab.AddComponent<HallPanel>();
			GameServers.RunFrames(3);

			Assert.Equal(line, Taps.Text("hall/lvlTipsLabel"));
			Assert.Equal("150/400", Taps.Text("hall/myprogressbar/label"));
			Assert.Equal("仙盟3级开启", Taps.Text("hall/factionWarehouse/tipsLabel"));
			Assert.NotNull(Taps.Find("hall/factionShop"));
		}

		// Its welfare link opens the introduction window with the faction tips of the config; a press on it closes it.
		[Fact]
		public void WelfareLinkShowsTheFactionTipsInTheIntroduction()
		{
			GameObject tab = new GameObject("hall");
			tab.transform.parent = DataUtils.getWindowUIGo.transform;
			tab.AddComponent<HallPanel>();
			GameServers.RunFrames(3);
			Taps.Click("hall/tipLabel");
			GameServers.RunFrames(3);
			Assert.Equal(FactionUtil.config["factionTips"].ToString(), Taps.Text("introduceWindow/content/descLabel"));

			// The window closes on a press, not on a click, so OnPress is sent directly.
			Taps.Find("introduceWindow/content").SendMessage("OnPress", true);
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("introduceWindowPanel"));
		}
	}
}
