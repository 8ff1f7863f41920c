/*
 * Tests the VIP window, opened by tapping `btnToVip` in the pay window. Every test starts on the
 * player's VIP2 with 25 left, with the level list selected at item1. Items are listed by level:
 * item0 is VIP1, item1 is VIP2, item2 is VIP3. Each test reads the labels and the static state in
 * `VipDataCenter` after taps and scripted replies.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// The VIP window, opened from the pay window's "VIP特权": levels, privileges, gifts, cards and the VIP fashion.
	[Collection("Engine")]
	public class VipTests : IDisposable
	{
		const string Win = "vip/content/";
		const string List = Win + "dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public VipTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new VipProxy());
			AppFacade.getInstance().RemoveMediator(VipMediator.NAME);	// a window of an earlier test, gone with the reset
			// Set to -1 so no level chosen in an earlier test carries over; the window is expected
			// to land on item1, the player's VIP2.
			VipDataCenter.vipIndex = -1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("PayWindow/btnToVip") != null));
			GameServers.RunFrames(2);
			Taps.Click("PayWindow/btnToVip");
			// Waits for both the label and the gift items, because the tests read the gift count
			// right away.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "vipLabel") == "VIP2  剩余时间：25" && Taps.Find(Win + "giftItem/skillListContainer/content/items") != null));
			GameServers.RunFrames(2);
		}

		public void Dispose() { servers.Dispose(); }

		[Fact]
		public void OpensOnTheRoleLevelWithItsPrivilegesAndGift()
		{
			Assert.StartsWith("VIP2特权", Taps.Text(Win + "descLabel"));
			Assert.Equal("领取礼包", Taps.Text(Win + "giftItem/getGiftBtn/label"));
			Assert.Equal("20", Taps.Text(Win + "giftItem/skillListContainer/content/items/count"));
			// The active bg marks the selected row; item1 is the VIP2 row.
			Assert.True(Taps.Find(List + "item1/bg").activeSelf);
		}

		[Fact]
		public void AnotherLevelShowsItsPrivilegesAndATakenGift()
		{
			Taps.Click(List + "item0");
			// VIP1's gift is already taken in the loaded data, so its button reads 已领取.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "giftItem/getGiftBtn/label") == "已领取"));
			Assert.StartsWith("VIP1特权", Taps.Text(Win + "descLabel"));
		}

		[Fact]
		public void TakingTheGiftFliesItAndDisablesTheButton()
		{
			Taps.Click(Win + "giftItem/getGiftBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "GiftsPanel") != null));
			Assert.Equal("已领取", Taps.Text(Win + "giftItem/getGiftBtn/label"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "GiftsPanel") == null));
			// `vip_gift[1]` is VIP2's entry. Taking the gift drops `isHasGift` from 1 to 0, while
			// a refusal leaves it at 1.
			Assert.Equal(0, VipDataCenter.vipInfo.vip_gift[1].isHasGift);
		}

		[Fact]
		public void RefusedGiftKeepsTheButton()
		{
			// Error 3 on the gift request; after 40 frames both the label and `isHasGift` must be
			// unchanged.
			servers.Reply(10100902, "[{\"id\": 50100902, \"error\": 3}]");
			Taps.Click(Win + "giftItem/getGiftBtn");
			GameServers.RunFrames(40);
			Assert.Equal("领取礼包", Taps.Text(Win + "giftItem/getGiftBtn/label"));
			Assert.Equal(1, VipDataCenter.vipInfo.vip_gift[1].isHasGift);
		}

		[Fact]
		public void BuyingACardAsksThePriceThenRaisesTheLevel()
		{
			Taps.Click(List + "item2");
			Taps.Click(Win + "buyBtn");
			// item2 is VIP3, whose card costs 300; the alert asks for that amount before anything
			// is sent.
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定花费300元宝购买[ff00ff]VIP3卡[-]×1吗？"));
			// Scripted after the alert and before the confirm, so the VIP answer that follows the
			// purchase carries the new level and a time of 30.
			servers.Reply(10100901, "[{\"id\": 50100901, \"body\": {\"1\": 102, \"2\": 30}}]");
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "vipLabel") == "VIP3  剩余时间：30"));
			Assert.Equal(102, PlayerData.getInstance().data.vipType);
		}

		[Fact]
		public void BoughtVipFashionIsUsedFromItsLevel()
		{
			// Only item1 offers a fashion button; item0 (VIP1) has none.
			Assert.Null(Taps.Find(List + "item0/UseFashion_100"));
			Taps.Click(List + "item1/UseFashion_101");
			// The button's background switches to a "selectBtn" image once the fashion is in use.
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item1/UseFashion_101/bg").GetComponent<UIAtlasSimpleBg>().Url.Contains("selectBtn")));
			Assert.Equal(101, VipDataCenter.useFashionType);
			Assert.Equal(209000102, VipDataCenter.useFashionList[0].obj_id);
		}
	}
}
