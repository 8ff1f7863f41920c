/*
 * Each test opens the bag, switches to its warehouse tab and waits until the warehouse and the bag
 * beside it both show their first contents, then moves items through the item detail buttons and
 * checks both lists. The two proxies are registered after connecting so their reply listeners are
 * in place.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Pack
{
	// The warehouse (WarehouseCommand/WarehouseProxy): its tab in the bag opens it with the bag beside it;
	// the item detail puts items in and takes them out, the server's pushes move them.
	[Collection("Engine")]
	public class WarehouseTests : IDisposable
	{
		const string Bag = "packView/content/listContainer/dragList/panel/list/item0/";
		readonly GameServers servers = new GameServers();

		public WarehouseTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().RegisterProxy(new WarehouseProxy());
			PlayerData.getInstance().data.lvl = 10;
			PackTests.OpenBag();
			Taps.Click("pack/content/ButtonList/content/Warehouse");
			// Waiting on both counts makes sure the warehouse and the bag beside it have drawn
			// before any test clicks a cell.
			Assert.True(GameServers.RunUntil(() => Taps.Text("Warehouse/content/cell0/count") == "20" && Taps.Text(Bag + "cell0/count") == "7"));
		}

		public void Dispose() { servers.Dispose(); }

		/// <summary>
		/// Takes a full path because the cell may lie in the bag or in the warehouse; the two
		/// frames let the detail button start listening before it is clicked.
		/// </summary>
		static void Detail(string cell, string button)
		{
			Taps.Click(cell);
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/" + button) != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/" + button);
		}

		[Fact]
		public void PutInMovesTheItemFromTheBagIntoTheWarehouse()
		{
			Assert.Equal("110020001", Taps.Icon("Warehouse/content/cell1"));
			Detail(Bag + "cell0", "onPutIn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("Warehouse/content/cell2/count") == "7"));
			Assert.Equal("110010001", Taps.Icon("Warehouse/content/cell2"));
			// The bag's count is waited on by itself rather than assumed to change in step with
			// the warehouse.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Bag + "cell0/count") == "5"));
		}

		[Fact]
		public void TakeOutMovesTheItemBackIntoTheBag()
		{
			Detail("Warehouse/content/cell0", "onTakeOut");
			Assert.True(GameServers.RunUntil(() => Taps.Icon("Warehouse/content/cell0") == null));
			// Cell5 is the bag's first empty cell after OpenBag, so the twenty taken out land
			// there.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Bag + "cell5/count") == "20"));
			Assert.Equal("110010002", WarehouseUtil.takeOutItemId);
		}

		[Fact]
		public void SortAndOpeningALockedCellShowWhatTheServerSays()
		{
			Taps.Click("Warehouse/content/sortBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Icon("Warehouse/content/cell0") == "110020001"));
			Assert.NotNull(Taps.Find("Warehouse/content/cell10/mask"));
			Taps.Click("Warehouse/content/cell10");
			// Opening cell10 lifts its mask alone; cell11 stays locked.
			Assert.True(GameServers.RunUntil(() => Taps.Find("Warehouse/content/cell10/mask") == null));
			Assert.NotNull(Taps.Find("Warehouse/content/cell11/mask"));
		}

		[Fact]
		public void RefusedPutInLeavesBothAsTheyWere()
		{
			// This reply replaces the server's usual answer to a put-in with error 5.
			servers.Reply(10100312, "[{\"id\": 50100312, \"error\": 5}]");
			Detail(Bag + "cell0", "onPutIn");
			// A fixed number of frames, since a refusal changes nothing that could be waited on.
			GameServers.RunFrames(30);
			Assert.Equal("7", Taps.Text(Bag + "cell0/count"));
			Assert.Null(Taps.Icon("Warehouse/content/cell2"));
		}
	}
}
