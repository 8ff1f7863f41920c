/*
 * Drives the auction window by taps against the game servers' scripted replies: browsing by type,
 * buying, my auctions, paging and selling from the bag. The constructor connects the servers and
 * registers the auction and mall proxies, then each test opens the window with Open and waits on
 * labels. servers.Reply sets the answer to a request id before the tap or drag that sends it, so
 * each reply meant for a refresh is set before its trigger. Two tests set DebugConfig's message
 * hook to record the requests sent, and Dispose turns it off again.
 */
using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	/// <summary>
	/// In the Engine collection, xUnit runs these tests one at a time with the other engine tests,
	/// as they share singletons such as AppFacade and PlayerData.
	/// </summary>
	[Collection("Engine")]
	public class AuctionTests : IDisposable
	{
		const string Panel = "auction/tabbed/contents/AuctionPanel/";
		/// <summary>
		/// The market's rows; Mine lists the player's own auctions and Bag is the first row of the
		/// bag the sell button opens.
		/// </summary>
		const string Market = Panel + "dragList/panel/list/";
		const string Mine = "auction/tabbed/contents/MyAuctionPanel/dragList/panel/list/";
		const string Bag = "packView/content/listContainer/dragList/panel/list/item0/";
		/// <summary>
		/// xUnit builds the class anew for each test, so each test gets its own servers and its own
		/// Dispose.
		/// </summary>
		readonly GameServers servers = new GameServers();

		public AuctionTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new AuctionProxy());
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			// A thousand gold covers the 100 the buy test confirms.
			PlayerData.getInstance().data.moneyData.gold = 1000;
		}

		public void Dispose()
		{
			// Two tests turn the hook on to capture sent requests; turning it off keeps it from
			// outlasting the test.
			DebugConfig.isDebug = false;
			servers.Dispose();
		}

		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("auction"));
			// Waiting on the third row's button means at least three market rows have started
			// before a test taps item0 to item2.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Market + "item2/buyBtn/label") == "购买"));
		}

		// taps the button of that text once it is up (a button builds its label when it starts)
		static void Press(string text, string under)
		{
			Assert.True(GameServers.RunUntil(() => Taps.Find(under) != null && Taps.Find(under).GetComponentsInChildren<UILabel>().Any(l => l.text == text)));
			Taps.ClickText(text, under);
		}

		static int Count(string list)
		{
			// The path constants end in '/', which Find does not take; only active children count,
			// so rows the list keeps hidden are left out, and a missing list counts 0.
			GameObject go = Taps.Find(list.TrimEnd('/'));
			return go == null ? 0 : Enumerable.Range(0, go.transform.childCount).Count(i => go.transform.GetChild(i).gameObject.activeSelf);
		}

		[Fact]
		public void BrowsingByTypeShowsTheMarketOfThatType()
		{
			Open();
			// Unit 500 and total 5000 is a stack of ten, the 5000 the copper test also shows.
			Assert.Equal("单价      500\n总价      5000", Taps.Text(Market + "item0/itemPriceText"));
			Taps.Click(Panel + "mainDragList/panel/list/item0");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "mainDragList/panel/list/item0/subParent/102/nameLabel") == "衣服"));
			Assert.Equal("武器", Taps.Text(Panel + "mainDragList/panel/list/item0/subParent/101/nameLabel"));

			// This one-row reply, page 1 of 1 in fields 4 and 5, answers the request the subtype
			// tap sends.
			servers.Reply(10100501, "[{\"id\": 50100501, \"body\": {\"1\": 0, \"2\": 1, \"3\": 1, \"4\": 1, \"5\": 1, \"6\": [{\"1\": 1009, \"2\": 110010002, \"3\": 2, \"4\": 3, \"5\": 30, \"6\": 600}]}}]");
			Taps.Click(Panel + "mainDragList/panel/list/item0/subParent/101");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Market + "item0/itemNameText") == "[00b4ff]洗练石[-]"));
			GameServers.RunFrames(2);
			Assert.Equal(1, Count(Market));
		}

		[Fact]
		public void BuyingConfirmsThePriceAndRefreshesTheMarket()
		{
			Open();
			Taps.Click(Market + "item1/buyBtn");
			// Total 100 at 20 each is five units, the ×5 the confirmation alert names.
			Assert.True(GameServers.RunUntil(() => Taps.Text("OnBuyWindow/content/costTotalPriceText") == "总价：     100"));
			Assert.Equal("单价：     20", Taps.Text("OnBuyWindow/content/costPerPriceText"));
			Press("购买", "OnBuyWindow/content");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定花费100元宝购买[00b4ff]洗练石[-]×5吗？"));

			// Set before 确定, as confirming the buy sends the market's request again.
			servers.Reply(10100501, "[{\"id\": 50100501, \"body\": {\"4\": 1, \"5\": 1, \"6\": [{\"1\": 1003, \"2\": 110020001, \"3\": 1, \"4\": 3, \"5\": 60, \"6\": 3600}]}}]");
			Press("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Market + "item0/itemNameText") == "[ff00ff]仙盟礼包[-]"));
			GameServers.RunFrames(2);
			Assert.Equal(1, Count(Market));
			Assert.Null(Taps.Find("OnBuyWindow"));
		}

		[Fact]
		public void BuyingWithoutTheCopperOffersTheMallsUsualShop()
		{
			// The buy request is answered with an error, which brings the copper alert in place of
			// a refresh.
			servers.Reply(10100503, "[{\"id\": 50100503, \"error\": -1306}]");
			Open();
			Taps.Click(Market + "item0/buyBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("OnBuyWindow/content/costTotalPriceText") == "总价：     5000"));
			Press("购买", "OnBuyWindow/content");
			Press("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "铜钱不足，是否前往获取？"));

			Press("前往", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("Mall/content/ButtonList/content/usual/Background") != null));
			Assert.Equal("buttonListSelected", Taps.Find("Mall/content/ButtonList/content/usual/Background").GetComponent<UISprite>().spriteName);
			Assert.Null(Taps.Find("auction"));
		}

		[Fact]
		public void MyAuctionsListMineAndTakingOneBackRefreshesThem()
		{
			Open();
			Press("我的拍卖", "auction/tabbed");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Mine + "item0/getBackBtn/label") == "取回"));
			Assert.Equal("[00b4ff]洗练石[-]", Taps.Text(Mine + "item0/itemNameText"));
			// 800 each and 2400 in all: three units.
			Assert.Equal("单价       800\n总价       2400", Taps.Text(Mine + "item0/itemPriceText"));
			Assert.False(string.IsNullOrEmpty(Taps.Text(Mine + "item0/leftTimeLabel")));

			// Set before the tap; after it the panel's own rows count 0.
			servers.Reply(10100504, "[{\"id\": 50100504, \"body\": {\"1\": 1, \"2\": 1}}]");
			Taps.Click(Mine + "item0/getBackBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("auction/tabbed/contents/MyAuctionPanel/gameObject") != null));
			GameServers.RunFrames(2);
			Assert.Equal(0, Count(Mine));
		}

		[Fact]
		public void SellingOpensTheBagBesideTheAuctionWithoutItsSaleButton()
		{
			ToolVO stone = MoreUtil.PackVo("110010001");
			stone.index = 0;
			stone.counts = 7;
			// The stack of seven the bag shows on its first cell.
			PackListUtil.getInstance().setData(stone);
			Open();
			Taps.Click(Panel + "sellBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("packView/content/listContainer/dragList/panel/list/item0/cell0/count") == "7"));
			Assert.Null(Taps.Find("packView/content/listContainer/saleBtn"));
		}

		// Dragging the market to its end asks the next page each time: page 2, then page 3 of 3.
		[Fact]
		public void DraggingToTheEndAsksEachNextPageInTurn()
		{
			var asked = new System.Collections.Generic.List<int>();
			DebugConfig.isDebug = true;
			// Records the page index of each market request; the first, 1, is the one Open sends.
			DebugConfig.msgFun = (msg, type, body) => { if (msg is Proto.Proto10100501) asked.Add(((Proto.Proto10100501)msg).page_index); };
			const string Item = "{\"1\": 1001, \"2\": 110010001, \"3\": 10, \"4\": 1, \"5\": 500, \"6\": 86400}";
			// Page 1 of 3 holds four rows, item0 to item3, so dragging item3 reaches the end and
			// page 2's single row lands as item4.
			servers.Reply(10100501, "[{\"id\": 50100501, \"body\": {\"4\": 1, \"5\": 3, \"6\": [" + Item + ", " + Item + ", " + Item + ", " + Item + "]}}]");
			Open();
			servers.Reply(10100501, "[{\"id\": 50100501, \"body\": {\"4\": 2, \"5\": 3, \"6\": [{\"1\": 1003, \"2\": 110020001, \"3\": 1, \"4\": 3, \"5\": 60, \"6\": 3600}]}}]");
			// Page 2's reply is set before this drag, since reaching the end sends the request.
			Player.Program.Run("drag " + Market + "item3 0 300");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Market + "item4/itemNameText") == "[ff00ff]仙盟礼包[-]"));

			servers.Reply(10100501, "[{\"id\": 50100501, \"body\": {\"4\": 3, \"5\": 3, \"6\": [{\"1\": 1009, \"2\": 110010002, \"3\": 2, \"4\": 3, \"5\": 30, \"6\": 600}]}}]");
			// Dragging item4, the new end, asks page 3; its row is checked by index Count - 1 as
			// it follows every earlier row.
			Player.Program.Run("drag " + Market + "item4 0 300");
			// the list's last item is the third page's
			Assert.True(GameServers.RunUntil(() => Taps.Text(Market + "item" + (Count(Market) - 1) + "/itemNameText") == "[00b4ff]洗练石[-]"));
			Assert.Equal(new[] { 1, 2, 3 }, asked);
		}

		// A bag item's 出售物品 opens OnSaleWindow: the last price and the tax (10100507); it is put on sale in gold with a
		// broadcast (10100502), and the bag's push takes it out.
		[Fact]
		public void SellingAnItemShowsTheLastPriceAndPutsItOnSale()
		{
			Proto.Proto10100502 sent = null;
			DebugConfig.isDebug = true;
			DebugConfig.msgFun = (msg, type, body) => { if (msg is Proto.Proto10100502) sent = (Proto.Proto10100502)msg; };
			// Registered so the bag's push after the sale reaches the bag and takes the cell out.
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			PackListUtil.getInstance().setDataProvides(3, new System.Collections.Generic.List<PackUpdateVO> { new PackUpdateVO(2, 0, "110010001", 7) });
			Open();
			Taps.Click(Panel + "sellBtn");
			// the bag of the auction's kind (its cells open the auction's detail), set a moment after it opens
			Assert.True(GameServers.RunUntil(() => Taps.Text(Bag + "cell0/count") == "7" && Taps.Find(Bag + "cell0").GetComponent<PackImage>().cellType == 1));
			Taps.Click(Bag + "cell0");
			Press("出售物品", "itemDetail");
			Assert.True(GameServers.RunUntil(() => Taps.Text("OnSaleWindow/content/lastPriceText") == "上次成交单价：500铜钱，20元宝"));
			Assert.Equal("手续费：5%", Taps.Text("OnSaleWindow/content/taxText"));
			// Two frames let the window's boxes start, as they only hear clicks once started.
			GameServers.RunFrames(2);
			Taps.Click("OnSaleWindow/content/goldBox");
			Taps.Click("OnSaleWindow/content/broadcastBox");
			Press("出售", "OnSaleWindow/content");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bag + "cell0") == null));
			// The captured 10100502 request, field by field: item index 0 is the bag cell and 7 is
			// the whole stack.
			Assert.Equal(new[] { 1, 3, 1, 0, 7, 1 }, new[] { sent.sale_type, sent.money_type, sent.money_amount, sent.item_index, sent.item_amount, sent.send_brocast });
			Assert.Null(Taps.Find("OnSaleWindow"));
		}
	}
}
