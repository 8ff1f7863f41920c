/*
 * Checks that opening a bag equipment's detail also opens a comparison with the equipment worn on
 * its part. Forge.Start loads the bag and the worn gear and Forge.Stop clears them afterwards.
 * Detail opens the bag and taps a cell.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Comparing equipment: a bag equipment's detail opens CompareWindow (CompareItem) with the worn one of its part.
	[Collection("Engine")]
	public class CompareTests : IDisposable
	{
		const string Bag = "pack/content/listContainer/dragList/panel/list/item0/";
		readonly GameServers servers = Forge.Start();

		public void Dispose() { Forge.Stop(servers); }

		/// <summary>
		/// Waits for each step to appear, since the bag list and the detail are built over later
		/// frames.
		/// </summary>
		static void Detail(string cell)
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bag + cell) != null));
			Taps.Click(Bag + cell);
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/EquipItem") != null));
		}

		[Fact]
		public void BagWeaponIsComparedWithTheWornWeapon()
		{
			Detail("cell2");
			Assert.True(GameServers.RunUntil(() => Taps.Text("CompareWindow/CompareItem/itemNameText") == "[ff00ff]紫霄剑 +5[-]"));
			Assert.Equal("[93d7fe]部位：[-]武器", Taps.Text("CompareWindow/CompareItem/itemPartText"));
			Assert.Contains("[ff00ff]生命:80[-]", Taps.Text("CompareWindow/CompareItem/UIPanel/itemWashLabel"));
			// closing the detail closes the comparison
			Taps.Click(Taps.Find("itemDetail").transform.parent.gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Find("CompareWindow") == null));
		}

		// Nothing worn on the helmet's part: no comparison.
		[Fact]
		public void NothingToCompareWithOpensNoComparison()
		{
			Detail("cell8");
			Assert.Equal("101330010", Taps.Find(Bag + "cell8/icon").GetComponent<UISprite>().spriteName);
			// The condition never holds, so this runs the full wait and gives a late comparison
			// time to appear before the null check.
			GameServers.RunUntil(() => false, 500);
			Assert.Null(Taps.Find("CompareWindow"));
		}
	}
}
