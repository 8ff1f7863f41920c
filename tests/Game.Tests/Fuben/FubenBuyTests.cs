using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class FubenBuyTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public FubenBuyTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			PlayerData.getInstance().data.sceneId = 10100;
			// 100 gold covers the price of 20 shown below.
			PlayerData.getInstance().data.moneyData.gold = 100;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList"));
			// Wait for the times label and the buy button both, so the list is fully laid out.
			Assert.True(GameServers.RunUntil(() => Taps.Text("fuBenList/content/20100/lblLeft") == "剩余次数：2" && Taps.Text("20100/btnAdd/label") == "购买"));
			Taps.Click("fuBenList/content/20100/btnAdd");
			// Wait for the price and the button's label; the click below needs the label.
			Assert.True(GameServers.RunUntil(() => Taps.Text("FubenBuyWindow/content/lblCostNum") == "20" && Taps.Find("FubenBuyWindow/content/mybutton/label") != null));
			Assert.Equal("诛仙塔", Taps.Text("FubenBuyWindow/content/lblTitle"));
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// The list shows each dungeon's times left; buying asks the price, then buys, and the list shows the times the server gives.
		[Fact]
		public void BuyingTimesRaisesWhatIsLeft()
		{
			// With no reply set, the servers' own answer accepts the purchase and gives 3.
			Taps.ClickText("购买", "FubenBuyWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("fuBenList/content/20100/lblLeft") == "剩余次数：3"));
			Assert.Null(Taps.Find("FubenBuyWindow"));
		}

		// A refused purchase alerts and leaves the times as they were.
		[Fact]
		public void RefusedPurchaseAlerts()
		{
			// Any error in the reply refuses the purchase.
			servers.Reply(10400911, "[{\"id\": 50400911, \"error\": 1}]");
			Taps.ClickText("购买", "FubenBuyWindow");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]货币不足，无法购买[-]"));
			Assert.Equal("剩余次数：2", Taps.Text("fuBenList/content/20100/lblLeft"));
		}
	}
}
