using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class TopRightPanelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public TopRightPanelTests()
		{
			// Level 5 and the scene are set before the panel is built, because the panel picks its
			// icons when it is made.
			servers.Connect();
			PlayerData.getInstance().data.lvl = 5;
			PlayerData.getInstance().data.sceneId = 10100;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
		}

		public void Dispose()
		{
			// Windows opened by an icon are closed here, or the next test would find them.
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// An icon of the top right sends "menuOpen" with its window's name: the window opens with its module's title.
		[Theory]
		[InlineData("topRightPanel/setting", "SettingWindowPanel", "系统设置")]
		[InlineData("activityIconPanel/openServerActivity", "openServerActivityPanel", "开服活动")]
		public void IconOpensItsWindow(string icon, string panel, string title)
		{
			Taps.Click(icon);
			GameServers.RunFrames(3);
			Assert.Equal(title, Taps.Text(panel + "/frameGo/titleLabel"));
		}

		// Icons of a higher opening level than the player's stay off the panel until the player reaches it.
		[Fact]
		public void IconAboveThePlayersLevelComesWithTheLevelUp()
		{
			// The map icon opens at level 5 or lower. The daily task icon opens above 5 and at
			// most at 10.
			Assert.NotNull(Taps.Find("funcIconPanel/map"));
			Assert.Null(Taps.Find("funcIconPanel/dailyTask"));
			PlayerData.getInstance().data.lvl = 10;
			TopRightPanel.instance.lvlUp();
			// No frame runs after lvlUp: the icon is added at once.
			Assert.NotNull(Taps.Find("funcIconPanel/dailyTask"));
		}
	}
}
