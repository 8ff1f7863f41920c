using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// Buying a fashion in the mall's 时装 shop: its detail is the fashion's (FashionItem), bought through the mall buy window.
	[Collection("Engine")]
	public class MallFashionTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public MallFashionTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			// 1000 gold is enough for the price of 888.
			PlayerData.getInstance().data.moneyData.gold = 1000;
			// the detail puts the fashion on its career's model (blank here), which the scene has loaded before
			PlayerData.getInstance().data.category = "roles";
			bool loaded = false;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => loaded = true);
			Assert.True(GameServers.RunUntil(() => loaded));
		}

		public void Dispose()
		{
			PlayerData.getInstance().data.category = null;
			servers.Dispose();
		}

		[Fact]
		public void AFashionOfTheMallShowsItsDetailAndIsBought()
		{
			// The static index is set before the mall opens, so it opens on the fashion shop.
			MallWindow.selectIndex = MallConfig.FASHION;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("Mall/content/dragList/panel/list/item0/itemImage") != null));
			Taps.Click("Mall/content/dragList/panel/list/item0/itemImage");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FashionItem/itemNameText") == "[ff00ff]青云道袍[-]"));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onMallBuyBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallBuyWindow/content/costTotalPriceText") == "888"));
			GameServers.RunFrames(2);
			bool bought = false;
			// Registered before the buy window's tap, so the reply cannot arrive unheard.
			MsgUtil.addEventListener("50100402", evt => bought = true);
			Taps.Click("MallBuyWindow/content/mybutton");
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			Assert.True(GameServers.RunUntil(() => bought));
		}
	}
}
