/*
 * Fills the bag singleton with three open slots and 7 strengthening stones in slot 0, and sets
 * gold to 88. It then opens packView and checks the cell, the lock marks and the gold label.
 * Finally it changes gold and sends "UpdateMoney" to check that the label refreshes.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class PackViewTests : IDisposable
	{
		/// <summary>
		/// The path of the first list row, which holds the cells and slot backgrounds read below.
		/// </summary>
		const string Cells = "packView/content/listContainer/dragList/panel/list/item0/";
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		[Fact]
		public void PackViewShowsTheBagItsLockedSlotsAndTheMoney()
		{
			// the bag as the pack area keeps it: three slots opened, strengthening stones ×7 in the first
			PackListUtil.getInstance().packCounts = 3;
			ToolVO stone = MoreUtil.PackVo("110010001");
			stone.index = 0;
			stone.counts = 7;
			PackListUtil.getInstance().setData(stone);
			PlayerData.getInstance().data.moneyData.gold = 88;

			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("packView"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cells + "cell0/count") == "7"));
			Assert.Equal("110010001", Taps.Find(Cells + "cell0/icon").GetComponent<UISprite>().spriteName);
			// No cell1 exists, because only slot 0 holds an item.
			Assert.Null(Taps.Find(Cells + "cell1"));
			// With packCounts 3, slots 0 to 2 are open, so bg2 has no lock and bg3 is the first
			// locked slot.
			Assert.Null(Taps.Find(Cells + "bg2/lock"));
			Assert.NotNull(Taps.Find(Cells + "bg3/lock"));
			Assert.Equal("出售", Taps.Text("packView/content/listContainer/saleBtn/label"));
			Assert.Equal("88", Taps.Text("packView/content/listContainer/New Game Object/goldText"));

			PlayerData.getInstance().data.moneyData.gold = 60;
			// No frames run after the notification, so the gold label must refresh synchronously.
			AppFacade.getInstance().SendNotification("UpdateMoney");
			Assert.Equal("60", Taps.Text("packView/content/listContainer/New Game Object/goldText"));
		}
	}
}
