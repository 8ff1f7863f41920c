/*
 * Drives the faction shop window through the engine harness. The constructor connects the test
 * servers, registers the shop proxy and sets the faction to level 1. Each test then opens the shop
 * with a "menuOpen" notification and reads labels by their hierarchy paths. One test exchanges an
 * item through its detail window against a queued server reply. The theory queues a reply with low
 * counts and contribution first, then checks that each refused exchange shows a notice and opens
 * no buy window.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class FactionShopTests : IDisposable
	{
		const string List = "factionShop/content/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public FactionShopTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FactionShopProxy());
			PlayerData.getInstance().data.factionVo.lvl = 1;
		}

		public void Dispose() { servers.Dispose(); }

		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionShop"));
			// Open blocks until item2's count label reads 3, so callers read a filled list.
			// Because RunUntil's result is asserted, a list that never fills fails here and not in
			// a later assert.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item2/leftCountText") == "剩余次数：3"));
		}

		[Fact]
		public void ShopListsItsGoodsAndAnExchangeSpendsContribution()
		{
			Open();
			Assert.Equal("当前贡献：500", Taps.Text("factionShop/content/currentContributionText"));
			Assert.Equal("强化石", Taps.Text(List + "item0/itemNameText"));
			Assert.Equal("消耗贡献：100", Taps.Text(List + "item0/materialText"));
			Assert.Equal("剩余次数：2", Taps.Text(List + "item0/leftCountText"));

			// what the item's detail window does with its exchange button
			FactionShopUtil.onItemClick("110010001");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FactionShopBuyWindow/content/costTotalPriceText") == "200"));
			Assert.Equal("100", Taps.Text("FactionShopBuyWindow/content/numText"));
			// The reply is queued before the click so that the exchange request sent by "确定"
			// receives it. It carries 300 and a count of 0 for item 110010001, which the next two
			// asserts expect on the shop labels.
			servers.Reply(10100640, "[{\"id\": 50100640, \"body\": {\"1\": 1, \"2\": 300, \"3\": [{\"1\": 110010001, \"2\": 0}]}}]");
			Taps.ClickText("确定", "FactionShopBuyWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("factionShop/content/currentContributionText") == "当前贡献：300"));
			Assert.Equal("剩余次数：0", Taps.Text(List + "item0/leftCountText"));
			Assert.Null(Taps.Find("FactionShopBuyWindow"));
		}

		[Theory]
		[InlineData("110010002", "今日兑换次数已用完")]
		[InlineData("110020001", "仙盟等级不足，无法兑换")]
		[InlineData("110010001", "仙盟贡献不足")]
		public void ExchangeRefusedShowsWhyAndOpensNothing(string id, string why)
		{
			// Queued before Open so the shop list is built from it. Each case is refused for a
			// different reason: 110010002 has 0 left, 110010001 costs 100 against 50, and
			// 110020001 is expected to fail on the faction level of 1 set in the constructor.
			servers.Reply(10100640, "[{\"id\": 50100640, \"body\": {\"1\": 1, \"2\": 50, \"3\": [{\"1\": 110010001, \"2\": 2}, {\"1\": 110010002, \"2\": 0}, {\"1\": 110020001, \"2\": 3}]}}]");
			Open();
			FactionShopUtil.onItemClick(id);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]" + why + "[-]"));
			// The extra frames give a late buy window time to appear before the null check.
			GameServers.RunFrames(5);
			Assert.Null(Taps.Find("FactionShopBuyWindow"));
		}
	}
}
