/*
 * Exercises the help tab of the settings window. The constructor places a MainPanel under the main
 * UI root, so that TopRightPanel can attach to MainPanel.topRight. Dispose closes SettingWindow so
 * that the next test starts without it. The first test reaches the tab through the top-right
 * setting icon and a category click. The theory sets the static tab indices before "menuOpen" so
 * that the window opens on the help tab directly.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class HelperTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public HelperTests()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
		}

		public void Dispose()
		{
			ShowWin.getInstance().closeWin("SettingWindow");
			servers.Dispose();
		}

		static string[] Listed()
		{
			// Collects the text of every UILabel named "itemName" in GetComponentsInChildren
			// order, which is hierarchy order. The array-equality asserts depend on this order.
			return Taps.Find("SettingWindow/content").GetComponentsInChildren<UILabel>().Where(l => l.name == "itemName").Select(l => l.text).ToArray();
		}

		// The help tab of the settings window: the categories of the help config, the first one's entries listed.
		[Fact]
		public void HelpTabListsTheCategoriesAndTheEntriesOfTheChosenOne()
		{
			PlayerData.getInstance().data.lvl = 10;
			new TopRightPanel(MainPanel.topRight);
			Taps.Click("topRightPanel/setting");
			GameServers.RunFrames(3);
			Taps.Click("SettingWindow/1");
			GameServers.RunFrames(3);
			Assert.Equal("我要变强", Taps.Text("SettingWindow/content/gameObject/1/gameObject"));
			Assert.Equal("我要铜钱", Taps.Text("SettingWindow/content/gameObject/3/gameObject"));
			Assert.Equal(new[] { "装备强化", "商城购买" }, Listed());

			// Tapping category 3 replaces the listed entries with that category's entries.
			Taps.Click("SettingWindow/content/gameObject/3");
			GameServers.RunFrames(2);
			Assert.Equal(new[] { "拍卖行出售", "竞技场" }, Listed());
		}

		// An entry above the player's level is left out of the list.
		[Theory]
		[InlineData(10, new[] { "参加活动" })]
		[InlineData(30, new[] { "参加活动", "仙盟任务" })]
		public void EntriesAboveThePlayersLevelAreLeftOut(int lvl, string[] listed)
		{
			PlayerData.getInstance().data.lvl = lvl;
			// Both statics must be set before "menuOpen", because the window reads them when it
			// opens.
			SettingWindow.tabIndex = 1;
			Helper.initIndex = 1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			GameServers.RunFrames(5);
			Assert.Equal(listed, Listed());
		}
	}
}
