using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Pack
{
	// The bag (PackWindow), the item detail it opens (ItemDetailWindow, NormalItem, EquipItem) and using an item
	// (ToolUseWindow), through the bottom bar's bag icon, the real PackProxy and the game server stand-in.
	[Collection("Engine")]
	public class PackTests : IDisposable
	{
		/// <summary>
		/// Public, so other tests can build cell paths on the bag's page.
		/// </summary>
		public const string Page = "pack/content/listContainer/dragList/panel/list/";
		const string Cells = Page + "item0/";
		readonly GameServers servers = new GameServers();

		public PackTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			PlayerData.getInstance().data.lvl = 10;
		}

		public void Dispose() { servers.Dispose(); }

		// The bag the game asks for on entering (sGetPackInfo), shown from the bottom bar's bag icon.
		public static void OpenBag()
		{
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			// The bag opens with 25 cells.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			// cell0's count of 7 shows the page has been filled.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cells + "cell0/count") == "7"));
		}

		static string Icon(string cell)
		{
			// Taps.Find gives null for an absent cell, so this throws; use it only on filled
			// cells.
			return Taps.Find(Cells + cell + "/icon").GetComponent<UISprite>().spriteName;
		}

		static void Detail(string cell, string button)
		{
			Taps.Click(Cells + cell);
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/" + button) != null));
			// a button listens from its first frame on
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/" + button);
		}

		[Fact]
		public void BagShowsTheServersItemsAndLocksTheUnopenedCells()
		{
			OpenBag();
			Assert.Equal("110010001", Icon("cell0"));
			Assert.Equal("5", Taps.Text(Cells + "cell1/count"));
			Assert.Equal("101110001", Icon("cell2"));
			// Only five items, so the page has no object for cell5.
			Assert.Null(Taps.Find(Cells + "cell5"));
			// Cells count from 0: with 25 open (0 to 24) on two 25-cell pages, item1's bg24 is
			// open and bg25 is the first locked cell.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Page + "item1/bg25/lock") != null));
			Assert.Null(Taps.Find(Page + "item1/bg24/lock"));
		}

		// A locked cell asks what opening it costs; with time left to wait the player confirms paying.
		[Fact]
		public void LockedCellOpensAfterTheCostIsConfirmed()
		{
			OpenBag();
			Assert.True(GameServers.RunUntil(() => Taps.Find(Page + "item1/bg25/lock") != null));
			Taps.Click(Page + "item1/bg25");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "现在开启需要等待00:30:00，花费10元宝可立即开启，开启获得200经验"));
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			// Paying opens one more cell: 25 becomes 26.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 26));
		}

		[Fact]
		public void SortShowsTheBagAsTheServerSortedIt()
		{
			OpenBag();
			Taps.Click("pack/content/listContainer/sortBtn");
			// After sorting, the item of count 7 moves from cell 0 to cell 1.
			Assert.True(GameServers.RunUntil(() => Icon("cell0") == "101110001"));
			Assert.Equal("7", Taps.Text(Cells + "cell1/count"));
		}

		[Fact]
		public void ItemDetailShowsAPropAndItsButtons()
		{
			OpenBag();
			Taps.Click(Cells + "cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Text("NormalItem/itemNameText") == "[00ff00]强化石[-]"));
			Assert.Equal("用于装备强化", Taps.Text("NormalItem/itemDesText"));
			Assert.Equal("出售价格：    100", Taps.Text("NormalItem/itemPriceText"));
			Assert.Equal("使用", Taps.Text("itemDetail/onUseBtn/label"));
			Assert.Equal("丢弃", Taps.Text("itemDetail/onDropBtn/label"));
			Assert.Equal("炫耀", Taps.Text("itemDetail/onFlauntBtn/label"));

			// closing the bag closes its item detail
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("pack", -1));
			Assert.True(GameServers.RunUntil(() => Taps.Find("NormalItem") == null));
		}

		// A keepsake (as the marriage panel opens it) shows its three attributes instead of the item's text.
		[Fact]
		public void ItemDetailOfAKeepsakeShowsItsAttributes()
		{
			// The KeepsakeVO values 120, 45 and 30 show as defence, tenacity and dodge.
			ItemDetailUtil.openDetail(12, new KeepsakeVO("120", "45", "30", MoreUtil.PackVo("110020001")));
			Assert.True(GameServers.RunUntil(() => Taps.Text("NormalItem/defence") == "防御：120"));
			Assert.Equal("韧性：45", Taps.Text("NormalItem/tenacity"));
			Assert.Equal("闪避：30", Taps.Text("NormalItem/dodge"));
			Assert.Equal("定情信物，夫妻共同持有", Taps.Text("NormalItem/itemDesText"));
			Assert.Null(Taps.Find("itemDetail/onUseBtn"));
		}

		[Fact]
		public void ItemDetailOfEquipmentOffersToWearIt()
		{
			OpenBag();
			Taps.Click(Cells + "cell2");
			Assert.True(GameServers.RunUntil(() => Taps.Text("itemDetail/onEquipBtn/label") == "装备"));
			Assert.Equal("分解", Taps.Text("itemDetail/onResolve/label"));
			Assert.Null(Taps.Find("itemDetail/onUseBtn"));
			Assert.Equal("[00ff00]青锋剑[-]", Taps.Text("EquipItem/itemNameText"));
			Assert.Equal("[93d7fe]部位：[-]武器", Taps.Text("EquipItem/itemPartText"));
		}

		[Fact]
		public void DropAsksFirstThenTheServerEmptiesTheCell()
		{
			OpenBag();
			Detail("cell3", "onDropBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定丢弃[ff00ff]仙盟礼包[-]吗？"));
			Assert.Equal("丢弃", Taps.Text("myAlert/content/Titlelabel"));
			GameServers.RunFrames(2);
			Taps.Click("myAlert/content/mybutton");
			// The next item moves up into the dropped cell, which leaves cell4 empty.
			Assert.True(GameServers.RunUntil(() => Icon("cell3") == "204000004"));
			Assert.Null(Taps.Find(Cells + "cell4"));
		}

		[Fact]
		public void UsingAnItemUsesOneAndTheBagShowsWhatIsLeft()
		{
			// The 80100301 push sets cell 0's count to 6; the bag shows that count.
			servers.Reply(10100305, "[{\"id\": 50100305}, {\"id\": 80100301, \"body\": {\"1\": 2, \"2\": [{\"1\": 1, \"2\": {\"1\": 110010001, \"2\": 0, \"3\": 6}}]}}]");
			OpenBag();
			Detail("cell0", "onUseBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cells + "cell0/count") == "6"));
			// A single use goes straight to the server, without the count window.
			Assert.Null(Taps.Find("ToolUseWindow"));
		}

		// An item used in batches asks how many first: between one and all of the cell.
		[Fact]
		public void BatchUseChoosesHowManyThenUsesThem()
		{
			OpenBag();
			Detail("cell1", "onUseBtn");
			const string Input = "ToolUseWindow/content/numInput/numTxt";
			Assert.True(GameServers.RunUntil(() => Taps.Text("ToolUseWindow/content/itemNameText") == "[00b4ff]经验丹[-]"));
			// The count stays within 1 and all of the cell: reduce stays at 1, batchAdd jumps to
			// the cell's 5, and add stays at 5.
			Assert.Equal("1", Taps.Text(Input));
			Taps.Click("ToolUseWindow/content/reduce");
			Assert.Equal("1", Taps.Text(Input));
			Taps.Click("ToolUseWindow/content/batchAdd");
			Assert.Equal("5", Taps.Text(Input));
			Taps.Click("ToolUseWindow/content/add");
			Assert.Equal("5", Taps.Text(Input));
			Taps.ClickText("使用", "ToolUseWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cells + "cell1/count") == "4"));
		}

		[Fact]
		public void RefusedUseLeavesTheBagAsItWas()
		{
			// Error 3 refuses the use; 30 frames give the answer time to arrive.
			servers.Reply(10100305, "[{\"id\": 50100305, \"error\": 3}]");
			OpenBag();
			Detail("cell0", "onUseBtn");
			GameServers.RunFrames(30);
			Assert.Equal("7", Taps.Text(Cells + "cell0/count"));
		}

		// Batch sale: the bag beside a shop marks what the system buys (not the gift pack, sysPrice 0) and sells the marked.
		[Fact]
		public void BatchSaleSellsTheMarkedItems()
		{
			const string View = "packView/content/listContainer/";
			const string Button = View + "saleBtn/label";
			// The sale's 80100301 push clears cell 0.
			servers.Reply(10100306, "[{\"id\": 50100306}, {\"id\": 80100301, \"body\": {\"1\": 2, \"2\": [{\"1\": 2, \"2\": {\"2\": 0}}]}}]");
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(View + "dragList/panel/list/item0/cell0/count") == "7"));
			GameServers.RunFrames(2);
			Taps.Click(View + "saleBtn");
			Taps.Click(View + "dragList/panel/list/item0/cell3");
			GameServers.RunFrames(1);
			// The gift pack (sysPrice 0) does not mark, so the button still reads 取消; marking
			// cell0 turns it to 确定.
			Assert.Equal("取消", Taps.Text(Button));
			Taps.Click(View + "dragList/panel/list/item0/cell0");
			GameServers.RunFrames(1);
			Assert.Equal("确定", Taps.Text(Button));
			Taps.Click(View + "saleBtn");
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getData(0) == null && Taps.Text(Button) == "出售"));
			// Selling empties the list of items marked for sale.
			Assert.Empty(PackUtil.getInstance().allSaleList);
		}

		// A worn piece's 卸下 (in the bag's role panel): the server takes it off (pack_type 1) and puts it in the bag.
		[Fact]
		public void TakingOffAWornPieceMovesItIntoTheBag()
		{
			OpenBag();
			Assert.True(GameServers.RunUntil(() => Taps.Find("PlayerInfoPanel/equip1/icon") != null));
			Taps.Click("PlayerInfoPanel/equip1");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onEquipOffBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onEquipOffBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Cells + "cell5") != null && Icon("cell5") == "101140020"));
			// The taken-off piece's part, 1, leaves equipList.
			Assert.False(PlayerData.getInstance().data.equipList.ContainsKey(1));
			Assert.Null(Taps.Find("PlayerInfoPanel/equip1/icon"));
		}

		// Cell changes the server pushes: a new count keeps the item, an add fills the cell, a delete empties it.
		[Fact]
		public void PackUpdatesChangeCountsFillAndEmptyCells()
		{
			PackListUtil bag = PackListUtil.getInstance();
			// A 5-cell bag with the sword in cell 0, passing 1 as the fifth argument.
			bag.setDataProvides(5, new System.Collections.Generic.List<PackUpdateVO> { new PackUpdateVO(2, 0, "101110001", 1, 1) });
			ToolVO sword = bag.getData(0);
			UpdateVO add = new UpdateVO(UpdateConfig.ADD);
			// An add on a filled cell with the same item updates the held object: it stays the
			// same instance, and its bind becomes 0.
			add.uList.Add(new PackUpdateVO(2, 0, "101110001", 1, 0));
			// An add of 110010001 to cell 1 makes a PropsVO there.
			add.uList.Add(new PackUpdateVO(2, 1, "110010001", 3));
			bag.update(add);
			Assert.Same(sword, bag.getData(0));
			Assert.Equal(0, sword.bind);
			Assert.IsType<PropsVO>(bag.getData(1));
			UpdateVO del = new UpdateVO(UpdateConfig.DEL);
			del.uList.Add(new PackUpdateVO(2, 0));
			bag.update(del);
			Assert.Null(bag.getData(0));
			// At most one of the 5 cells is filled, so the bag is not full.
			Assert.False(bag.isFull());
		}
	}
}
