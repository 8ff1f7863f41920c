using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Equip;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.MountWing
{
	// Mount equipment: the worn pieces come with the bag (51400101), a bag piece's detail compares it with the worn one
	// of its part, putting it on (11400412) and taking it off (11400413) through MountEquipProxy and the pack pushes.
	[Collection("Engine")]
	public class MountEquipTests : IDisposable
	{
		/// <summary>
		/// The first page of the bag's list; the cell names below count within it.
		/// </summary>
		const string Bag = "pack/content/listContainer/dragList/panel/list/item0/";
		readonly GameServers servers = Forge.Start();

		public void Dispose()
		{
			AppFacade.getInstance().RemoveMediator("MountEquipMediator");
			// The worn pieces are held in a static dictionary, which would otherwise carry this
			// test's worn piece into the next test.
			MountEquipUtil.mountEquipDic.Clear();
			Forge.Stop(servers);
		}

		[Fact]
		public void ComparingPuttingOnAndTakingOff()
		{
			// The bag's reply also pushes 51400101 with one worn piece at key 0, which the wait
			// below checks for before the bag is opened.
			servers.Reply(10100301, "[{\"id\": 51400101, \"body\": {\"1\": [{\"1\": 105040001, \"2\": 0, \"3\": 1}]}}]");
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => MountEquipUtil.mountEquipDic.ContainsKey(0)));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			// The bag fills asynchronously; clicking cell14 before its icon shows would open
			// nothing.
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Bag + "cell14") == "105030001"));

			Taps.Click(Bag + "cell14");
			Assert.True(GameServers.RunUntil(() => Taps.Text("CompareWindow/CompareItem/itemNameText") != null));
			Assert.Contains("紫鬃鞍", Taps.Text("CompareWindow/CompareItem/itemNameText"));

			Forge.Press("itemDetail/onEquipBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Icon("MountEquip/content/equipImage0") == "105030001"));
			// Wearing is a swap: cell 14 now holds the piece that was worn before.
			Assert.Equal("105040001", PackListUtil.getInstance().getData(14).id);

			Taps.Click("MountEquip/content/equipImage0");
			Forge.Press("itemDetail/onEquipOffBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Icon("MountEquip/content/equipImage0") == null));
			// Taken off, the piece lands in cell 20, not back in cell 14, which the swapped piece
			// still holds.
			Assert.Equal("105030001", PackListUtil.getInstance().getData(20).id);
		}

		// A mount equipment flaunted from the bag comes back from the channel (50102001) in the mount equipment's panel.
		[Fact]
		public void FlauntingAMountEquipment()
		{
			AppFacade.getInstance().RegisterProxy(new FlauntProxy());
			AppFacade.getInstance().RemoveMediator(FlauntMediator.NAME);
			// The reply must be set before the flaunt button sends 10102001; the panel shows what
			// comes back in the 50102001 push.
			servers.Reply(10102001, "[{\"id\": 50102001, \"body\": {\"1\": 10001, \"2\": {\"1\": 105030001, \"3\": {}, \"4\": {\"2\": {}, \"3\": {}}}}}]");
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Bag + "cell14") == "105030001"));
			Taps.Click(Bag + "cell14");
			Forge.Press("itemDetail/onFlauntBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FlauntMountEquip/itemNameText") != null));
			Assert.Contains("青鬃鞍", Taps.Text("FlauntMountEquip/itemNameText"));
		}
	}
}
