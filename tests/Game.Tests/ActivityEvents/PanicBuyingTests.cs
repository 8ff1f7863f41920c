using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 限时抢购 ("panicBuying", the top right's panic icon): the items on sale (10101301), a buy through the mall's buy
	// window (10101302), after which the list is asked again.
	[Collection("Engine")]
	public class PanicBuyingTests : IDisposable
	{
		const string Cell = "panicBuying/content/dragList/panel/list/item0";
		readonly GameServers servers = new GameServers();

		public PanicBuyingTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new PanicBuyingProxy());
			// Gold 100 is what the window's 元宝100 shows.
			PlayerData.getInstance().data.moneyData.gold = 100;
		}

		public void Dispose() { servers.Dispose(); }

		static string[] Texts(string path)
		{
			return Taps.Find(path).GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
		}

		// buys one of the first cell's item (price 8) through the mall's buy window; the list asked again answers shopList
		void BuyFromTheFirstCell(string shopList)
		{
			// Set before the buy, so the list asked again after it gets this answer.
			servers.Reply(10101301, "[{\"id\": 50101301, \"body\": {\"1\": 3500, \"2\": " + shopList + "}}]");
			GameServers.RunFrames(2);
			Taps.ClickText("抢购", Cell);
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallBuyWindow/content/priceText") == "8"));
			Taps.Click("MallBuyWindow/content/mybutton");
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "myAlert");
		}

		[Fact]
		public void ItemsOnSaleShowAndABuyAsksTheListAgain()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying"));
			// Find is checked first, because Texts calls GetComponentsInChildren on what Find
			// returns and the cell may not be built yet.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Cell) != null && Texts(Cell).Contains("剩余5件")));
			Assert.Contains("抢购价：8", Texts(Cell));
			Assert.Contains("可购买次数：2", Texts(Cell));
			Assert.Contains("剩余3件", Texts(Cell.Replace("item0", "item1")));
			Assert.True(GameServers.RunUntil(() => Texts("panicBuying/content").Contains("元宝100")));

			BuyFromTheFirstCell("[{\"1\": 110010001, \"3\": 4, \"4\": 20, \"5\": 8, \"6\": 1}]");
			// One less than the 5 left and 2 buys shown at first: 4 and 1, both from the list set
			// above.
			Assert.True(GameServers.RunUntil(() => Texts(Cell).Contains("剩余4件")));
			Assert.Contains("可购买次数：1", Texts(Cell));
		}

		// after a buy the refreshed list has another item in the first cell: the cell shows its name and buys it
		[Fact]
		public void ACellGivenAnotherItemShowsAndBuysThatItem()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("panicBuying"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(Cell) != null && Texts(Cell).Contains("强化石")));

			// The new item costs 40, so its buy window shows 40 where the first showed 8.
			BuyFromTheFirstCell("[{\"1\": 110020001, \"3\": 2, \"4\": 100, \"5\": 40, \"6\": 1}]");
			Assert.True(GameServers.RunUntil(() => Texts(Cell).Contains("剩余2件")));
			Assert.Contains("仙盟礼包", Texts(Cell));

			Taps.ClickText("抢购", Cell);
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallBuyWindow/content/priceText") == "40"));
			Assert.Contains("仙盟礼包", Taps.Text("MallBuyWindow/content/itemNameText"));
		}
	}
}
