/*
 * Each test starts from the mall's give window for one item. The constructor opens the mall on its
 * LIMIT tab, taps the first item's picture, waits for the item detail and taps its gift button. It
 * then waits until the give window shows the price 10 and the name 强化石. From there the tests type
 * a name with `Give` or open the friend list. Each test watches the alert, the notices, the gold
 * text, or whether a 50101601 event ever arrives.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// Giving a mall item to a friend: the item's picture in the mall opens its detail, whose 赠送 opens the give window.
	[Collection("Engine")]
	public class MallGiveTests : IDisposable
	{
		/// <summary>
		/// `Friends` ends in '/' so item names can be appended; `TrimEnd` strips it again to get
		/// the list node itself.
		/// </summary>
		const string Win = "MallGivePresentWindow/content/", Friends = "FriendPopup/content/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public MallGiveTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			AppFacade.getInstance().RegisterProxy(new PlayerInfoProxy());
			AppFacade.getInstance().RegisterProxy(new FriendProxy());
			AppFacade.getInstance().RemoveMediator(FriendMediator.NAME);	// an earlier test's friend window left it, on no view
			// An empty friend list means `friendBtn` has no friends yet, so it has to ask the
			// server for them.
			PlayerData.getInstance().data.friendList = new FriendListVO();
			// 100 gold is above the price of 10, so the price shows uncoloured.
			// `NotEnoughMoneyShowsRedAndGivesNothing` later drops the gold to 5 to go below it.
			PlayerData.getInstance().data.moneyData.gold = 100;
			// On the LIMIT tab, item0 is the 强化石 priced 10 that the waits below check for.
			MallWindow.selectIndex = MallConfig.LIMIT;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Mall"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("Mall/content/dragList/panel/list/item0/itemImage") != null));
			Taps.Click("Mall/content/dragList/panel/list/item0/itemImage");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onMallGiftBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onMallGiftBtn");
			// The price text is filled once the window has its item, so this is the sign that the
			// window is ready.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "costTotalPriceText") == "10"));
			Assert.Equal("[00ff00]强化石[-]", Taps.Text(Win + "itemNameText"));
			GameServers.RunFrames(2);
		}

		public void Dispose() { servers.Dispose(); }

		void Give(string name)
		{
			// Sets the input's value directly, so no typing is simulated; an empty string is also
			// accepted here.
			Taps.Find(Win + "nameInput").GetComponent<UIInput>().value = name;
			Taps.Click(Win + "giveBtn");
		}

		[Fact]
		public void GivingToANamedFriendAsksFirstThenTheServerConfirms()
		{
			Give("Friend01");
			// The alert repeats the price 10, the coloured item name and a count of 1 before
			// anything is sent.
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定花费10元宝购买[00ff00]强化石[-]×1吗？"));
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			// The window closes only after the server's answer, so the wait covers the whole round
			// trip.
			Assert.True(GameServers.RunUntil(() => Taps.Find("MallGivePresentWindow") == null));
			Assert.True(GameServers.RunUntil(() => Taps.Text("Mall/content/goldText") == "90"));	// the money pushed after it
		}

		// 查找好友 lists the friends, asked (10100160) when not yet had; a tap on one gives his name and the list goes.
		[Fact]
		public void ChosenFriendGivesTheName()
		{
			Taps.Click(Win + "friendBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Friends + "item1/playerNameLabel") == "赵灵儿"));
			Taps.Click(Friends + "item1");
			Assert.True(GameServers.RunUntil(() => Taps.Find("FriendPopup") == null && Taps.Find(Win + "nameInput").GetComponent<TextInput>().getText() == "赵灵儿"));
		}

		[Fact]
		public void NoFriendsShowsAnEmptyList()
		{
			bool answered = false;
			MsgUtil.addEventListener("50100160", evt => answered = true);
			// Scripted before the tap, so the first friend request gets a reply with no friend
			// entries.
			servers.Reply(10100160, "[{\"id\": 50100160}]");
			Taps.Click(Win + "friendBtn");
			// The event alone is not enough; the popup's list node must also exist before its
			// items can be checked.
			Assert.True(GameServers.RunUntil(() => answered && Taps.Find(Friends.TrimEnd('/')) != null));
			// Five extra frames give the list time to build rows; if none appear, the reply was
			// truly empty.
			GameServers.RunFrames(5);
			Assert.Null(Taps.Find(Friends + "item0"));
		}

		[Fact]
		public void RefusedGiftKeepsTheWindow()
		{
			// The give request is answered with error 4. The window must still be open 40 frames
			// after the confirm.
			servers.Reply(10101601, "[{\"id\": 50101601, \"error\": 4}]");
			Give("Nobody");
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			GameServers.RunFrames(40);
			Assert.NotNull(Taps.Find("MallGivePresentWindow"));
		}

		[Fact]
		public void NoNameGivesNothing()
		{
			bool sent = false;
			MsgUtil.addEventListener("50101601", evt => sent = true);
			Give("");
			// With no name, only this notice is shown; the 20 frames below leave time for a reply
			// that must not come.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请先选择好友[-]"));
			GameServers.RunFrames(20);
			Assert.False(sent);
		}

		[Fact]
		public void NotEnoughMoneyShowsRedAndGivesNothing()
		{
			bool sent = false;
			MsgUtil.addEventListener("50101601", evt => sent = true);
			PlayerData.getInstance().data.moneyData.gold = 5;
			// `UpdateMoney` makes the open window recolour its price from the new gold value of 5.
			// It shows red because 5 is below 10.
			AppFacade.getInstance().SendNotification("UpdateMoney");
			Assert.Equal("[ff0000]10[-]", Taps.Text(Win + "costTotalPriceText"));
			Give("Friend01");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]货币不足，无法购买[-]"));
			GameServers.RunFrames(20);
			Assert.False(sent);
		}
	}
}
