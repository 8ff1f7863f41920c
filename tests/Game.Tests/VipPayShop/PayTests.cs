/*
 * Opens the pay window from the mall and checks the VIP progress and the ingot tiers it shows. The
 * constructor resets the gold to 100 and `ServerConfig.sign` to empty. A tier tap therefore shows
 * as `sign` turning to "s1" and `PayWindow.ingot` being set, while the gold stays at 100.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// Paying for ingots: the mall's 充值 opens the pay window (the VIP progress, the tiers of config/payRate.json);
	// a tier asks the server's pay flag and hands the order to the SDK stand-in, which never pays.
	[Collection("Engine")]
	public class PayTests : IDisposable
	{
		const string Win = "PayWindow/";
		readonly GameServers servers = new GameServers();

		public PayTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			AppFacade.getInstance().RegisterProxy(new VipProxy());
			AppFacade.getInstance().RegisterProxy(new PayProxy());
			// Removes a VIP mediator that may be left from an earlier test, so the pay window
			// starts fresh.
			AppFacade.getInstance().RemoveMediator(VipMediator.NAME);
			PlayerData.getInstance().data.moneyData.gold = 100;
			// Empty sign is the baseline; `RefusedPayFlagOrdersNothing` checks it is still empty
			// afterwards.
			ServerConfig.sign = "";
		}

		public void Dispose() { servers.Dispose(); }

		void OpenFromMall()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall"));
			GameServers.RunFrames(3);
			Taps.ClickText("充值", "Mall");
			// item5 is the sixth tier; waiting for it means the whole tier list has been built
			// before a tap.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "dragList/panel/list/item5/PayIngotItem") != null));
			GameServers.RunFrames(2);
		}

		[Fact]
		public void MallChargeShowsTheVipProgressAndATierOrdersWithoutPaying()
		{
			OpenFromMall();
			// The title and the bar agree: 1000 needed for VIP3 minus 500 already paid leaves 500
			// to go.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "bgImagePanel/title") == "再充值500元宝即可成为VIP3"));
			Assert.Equal("500/1000", Taps.Text(Win + "content/progress/label"));
			// This matches the 100 gold set in the constructor.
			Assert.Equal("剩余元宝：100", Taps.Text(Win + "content/LeftIngotLabel"));

			Taps.Click(Win + "dragList/panel/list/item1");
			// "s1" appears only once the order has been handed on, and item1's tier carries 300
			// ingots.
			Assert.True(GameServers.RunUntil(() => ServerConfig.sign == "s1"));
			Assert.Equal(300, PayWindow.ingot);
			GameServers.RunFrames(30);
			// After 30 frames the gold is still 100, because the order never results in a payment.
			Assert.Equal(100, PlayerData.getInstance().data.moneyData.gold);
		}

		[Fact]
		public void TopVipShowsWhatWasPaid()
		{
			// Scripts the VIP answer so the player is at the top level with 20000 paid. That makes
			// the bar full at 20000/20000.
			servers.Reply(10100901, "[{\"id\": 50100901, \"body\": {\"1\": 109, \"5\": 20000}}]");
			OpenFromMall();
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "bgImagePanel/title") == "已充值20000元宝，已是最高VIP"));
			Assert.Equal("20000/20000", Taps.Text(Win + "content/progress/label"));
		}

		[Fact]
		public void RefusedPayFlagOrdersNothing()
		{
			// Error 2 on the pay flag means the tap must stop before any order; `sign` stays
			// empty.
			servers.Reply(10101201, "[{\"id\": 50101201, \"error\": 2}]");
			OpenFromMall();
			Taps.Click(Win + "dragList/panel/list/item0");
			GameServers.RunFrames(40);
			Assert.Equal("", ServerConfig.sign);
		}
	}
}
