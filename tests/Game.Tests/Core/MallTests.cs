/*
 * Tests the mall window. The constructor connects, registers MallProxy and sets gold to 100. Buy
 * taps a list row, waits until the buy window shows a total, and presses its button, which raises
 * a myAlert confirmation. The first test buys one item from the limit shop and watches the
 * remaining count drop. The second test queues a gift-shop reply and checks that confirming shows
 * the insufficient-money notice while no 50100402 message arrives.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class MallTests : IDisposable
	{
		const string List = "Mall/content/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public MallTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			PlayerData.getInstance().data.moneyData.gold = 100;
		}

		public void Dispose() { servers.Dispose(); }

		static void Buy(string item)
		{
			Taps.Click(List + item);
			// Pressing before the total is filled would act on an unfilled window, so Buy waits
			// for a non-empty total first.
			Assert.True(GameServers.RunUntil(() => !string.IsNullOrEmpty(Taps.Text("MallBuyWindow/content/costTotalPriceText"))));
			Taps.Click("MallBuyWindow/content/mybutton");
			GameServers.RunFrames(3);
		}

		[Fact]
		public void MallListsTheLimitShopAndABuyLowersWhatIsLeft()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item1/nameLabel") == "[ff00ff]仙盟礼包[-]"));
			Assert.Equal("[00ff00]强化石[-]", Taps.Text(List + "item0/nameLabel"));
			Assert.Equal("10", Taps.Text(List + "item0/priceLabel"));
			Assert.Equal("20", Taps.Text(List + "item0/leftLabel"));

			Buy("item0");
			Assert.Equal("10", Taps.Text("MallBuyWindow/content/priceText"));
			Assert.Equal("确定花费10元宝购买[00ff00]强化石[-]×1吗？", Taps.Text("myAlert/content/desLabel"));
			Taps.ClickText("确定", "myAlert");
			// The remaining count going from 20 to 19 shows that the purchase reply reached the
			// list.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item0/leftLabel") == "19"));
		}

		[Fact]
		public void GiftWithoutTheMoneyAlertsAndIsNotBought()
		{
			// Queued before "menuOpen" so the gift list is built from this reply. The test expects
			// its row to be unaffordable with the constructor's 100 gold.
			servers.Reply(10100401, "[{\"id\": 50100401, \"body\": {\"1\": 0, \"3\": [{\"1\": 5, \"3\": 110020001, \"5\": 3, \"6\": 300, \"7\": 300}]}}]");
			bool bought = false;
			// Any 50100402 message flips the flag. The 20 frames run after the notice give such a
			// message time to arrive before the assert.
			MsgUtil.addEventListener("50100402", evt => bought = true);
			// The gift tab must be selected before the window opens, because the window reads
			// selectIndex when it is built.
			MallWindow.selectIndex = MallConfig.GIFT_SHOP;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item0/nameLabel") != null));

			Buy("item0");
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]货币不足，无法购买[-]"));
			GameServers.RunFrames(20);
			Assert.False(bought);
		}
	}
}
