/*
 * Tests the five server-activity windows, which share one layout under their own names. The
 * constructor connects and registers ServingActivityProxy. Open sends "menuOpen" and waits until
 * the second reward row's button has text, so the activity and reward lists are filled. Texts
 * flattens a subtree's labels for comparison. Further tests claim a reward, and feed one activity
 * of a chosen kind through a queued reply to see which panel shows it.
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
	public class ServingActivityTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public ServingActivityTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new ServingActivityProxy());
		}

		public void Dispose() { servers.Dispose(); }

		static string Texts(string path)
		{
			GameObject go = Taps.Find(path);
			// Returns "" for a missing object, so asserts compare strings instead of throwing.
			// Labels are joined with "|" in hierarchy order, and an empty label leaves a trailing
			// "|", as in "等级达到50级|去升级|".
			return go == null ? "" : string.Join("|", go.GetComponentsInChildren<UILabel>().Select(l => l.text));
		}

		static void Open(string name)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(name));
			string reward = name + "/content/manyLinePanel/dragList/panel/list/item1/mybutton/label";
			// Waits on item1's button label, since it is filled only after the reward rows are
			// built.
			Assert.True(GameServers.RunUntil(() => !string.IsNullOrEmpty(Taps.Text(reward))));
		}

		[Theory]
		[InlineData("openServerActivity", "开服活动")]
		[InlineData("combineServerActivity", "合服活动")]
		[InlineData("spanServerActivity", "跨服活动")]
		[InlineData("dailyServerActivity", "日常活动")]
		[InlineData("festivalServerActivity", "节日活动")]
		public void WindowListsItsActivitiesAndTheFirstOnesRewards(string name, string title)
		{
			Open(name);
			Assert.Equal(title, Taps.Text(name + "Panel/frameGo/titleLabel"));
			Assert.Equal("冲级达人", Texts(name + "/dragList/panel/list/item0"));
			Assert.Equal("充值有礼", Texts(name + "/dragList/panel/list/item1"));
			Assert.NotNull(Taps.Find(name + "/dragList/panel/list/item0/tipsSprite"));
			string rewards = name + "/content/manyLinePanel/dragList/panel/list/";
			// Row 0 can be claimed and row 1 says "去升级", matching the shown level of 35, which
			// lies between 30 and 50.
			Assert.Equal("等级达到30级|领取|5", Texts(rewards + "item0"));
			Assert.Equal("等级达到50级|去升级|", Texts(rewards + "item1"));
			Assert.Equal("当前等级：[ffb400]35[-]", Taps.Text(name + "/content/manyLinePanel/bg/lblRemark"));
		}

		[Fact]
		public void ClaimingARewardMarksItTakenAndClearsTheTip()
		{
			Open("openServerActivity");
			// Clicks the first "领取" button under the reward panel, then waits for row 0 to read
			// "已领取".
			Taps.ClickText("领取", "openServerActivity/content/manyLinePanel");
			Assert.True(GameServers.RunUntil(() => Texts("openServerActivity/content/manyLinePanel/dragList/panel/list/item0") == "等级达到30级|已领取|5"));
			Assert.Null(Taps.Find("openServerActivity/dragList/panel/list/item0/tipsSprite"));
		}
		// an activity's kind picks the panel that shows it: one reward, one row of rewards, a collection of materials
		[Theory]
		[InlineData(1017, "今日已完成[ffb400]0[-]次")]
		[InlineData(1014, "等级达到30级")]
		[InlineData(1032, "5/[ff0000]0[-]")]
		public void ActivityKindPicksItsPanel(int kind, string shown)
		{
			// Queued before "menuOpen", with the kind spliced into the activity body. Its
			// description "收集材料兑换奖励" serves as the marker that the window was built from this
			// reply.
			servers.Reply(11400007, "[{\"id\": 51400007, \"body\": {\"1\": {\"1\": 1, \"2\": " + kind + ", \"5\": \"收集材料兑换奖励\", \"6\": 1767225600, \"7\": 1798761600, \"9\": 1780000000, \"12\": 1, \"13\": [{\"1\": 1, \"2\": 0, \"3\": [110010001, 1, 5], \"4\": [{\"1\": 110020001, \"3\": 1, \"4\": 1}], \"5\": \"等级达到30级\", \"7\": 3, \"8\": 1}]}}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("openServerActivity"));
			Assert.True(GameServers.RunUntil(() => Texts("openServerActivity/content").Contains("收集材料兑换奖励")));
			// Extra frames let the kind's panel fill in after the marker text appears.
			GameServers.RunFrames(5);
			Assert.Contains(shown, Texts("openServerActivity/content").Split('|'));
			// None of these kinds uses the multi-row reward panel that the default activities
			// show.
			Assert.Null(Taps.Find("openServerActivity/content/manyLinePanel"));
		}
	}
}
