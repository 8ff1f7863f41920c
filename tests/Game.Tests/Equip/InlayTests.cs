using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Inlay (InlayWindow, InlayMediator, InlayCommand, InlayProxy): the page shows the worn weapon's holes and the bag's
	// jewels; a jewel's detail inlays it, and the weapon the server sends back shows it in its hole.
	[Collection("Engine")]
	public class InlayTests : IDisposable
	{
		const string Win = "EquipInlay/content/";
		const string Jewel = Win + "dragList/panel/list/item0/dragImage";
		readonly GameServers servers = Forge.Start();

		public InlayTests()
		{
			// Every test starts on the inlay page with the first jewel listed.
			Forge.Open("EquipInlay");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Jewel) != null));
		}

		public void Dispose() { Forge.Stop(servers); }

		static void InlayTheJewel()
		{
			Taps.Click(Jewel);
			Forge.Press("itemDetail/onInlayBtn");
		}

		[Fact]
		public void InlaidJewelShowsInTheFirstHole()
		{
			// At the start, hole 0 is empty, hole 2 is open with its add button, and hole 3 is
			// locked with a label of 6.
			Assert.Null(Taps.Find(Win + "topPanel/inlayCell_0/dragImage"));
			Assert.NotNull(Taps.Find(Win + "topPanel/inlayCell_2/addBtn"));
			Assert.Equal("6", Taps.Text(Win + "topPanel/inlayCell_3/lockLabel"));
			InlayTheJewel();
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "topPanel/inlayCell_0/dragImage") != null));
			// Index 1 of the worn list is the weapon.
			Assert.Equal("201101001", PlayerInfoUtil.equipList[1].jewel_list[0].obj_id.ToString());
		}

		// A refused inlay shows the weapon as it was.
		[Fact]
		public void RefusedInlayLeavesTheHolesEmpty()
		{
			// The refusal is set up before the inlay is asked for.
			servers.Reply(11400617, "[{\"id\": 51400617, \"error\": 7}]");
			InlayTheJewel();
			// The wait runs its whole span, so a late change would still show.
			GameServers.RunUntil(() => false, 500);
			Assert.Null(Taps.Find(Win + "topPanel/inlayCell_0/dragImage"));
			Assert.NotNull(Taps.Find(Win + "topPanel/inlayCell_0/addBtn"));
		}
	}
}
