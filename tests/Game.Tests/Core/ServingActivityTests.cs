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
			return string.Join("|", Taps.Find(path).GetComponentsInChildren<UILabel>().Select(l => l.text));
		}

		static void Open(string name)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(name));
			string reward = name + "/content/manyLinePanel/dragList/panel/list/item1/mybutton/label";
			Assert.True(GameServers.RunUntil(() => !string.IsNullOrEmpty(Taps.Text(reward))));
		}

		[Theory]
		[InlineData("openServerActivity", "开服活动")]
		[InlineData("combineServerActivity", "合服活动")]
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
			Assert.Equal("等级达到30级|领取|5", Texts(rewards + "item0"));
			Assert.Equal("等级达到50级|去升级|", Texts(rewards + "item1"));
			Assert.Equal("当前等级：[ffb400]35[-]", Taps.Text(name + "/content/manyLinePanel/bg/lblRemark"));
		}

		[Fact]
		public void ClaimingARewardMarksItTakenAndClearsTheTip()
		{
			Open("openServerActivity");
			Taps.ClickText("领取", "openServerActivity/content/manyLinePanel");
			Assert.True(GameServers.RunUntil(() => Texts("openServerActivity/content/manyLinePanel/dragList/panel/list/item0") == "等级达到30级|已领取|5"));
			Assert.Null(Taps.Find("openServerActivity/dragList/panel/list/item0/tipsSprite"));
		}
	}
}
