using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Equip
{
	// Compound: the bag's "合成" page (CompoundWindow, CompoundProxy), compounding mount equipment (MECompoundWindow,
	// MECompoundMediator, MountEquipProxy) from a mount equipment's detail, and the mount equipment suit (MESuitPropPanel).
	[Collection("Engine")]
	public class CompoundTests : IDisposable
	{
		const string Bag = "pack/content/listContainer/dragList/panel/list/item0/";
		const string ME = "MECompound/content/";
		readonly GameServers servers = Forge.Start();

		public CompoundTests()
		{
			// Every test starts with the bag open; cell 15 showing means the bag is filled.
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bag + "cell15") != null));
		}

		public void Dispose()
		{
			// The switch and the worn mount equipment are static and some tests change them, so
			// both are set back here.
			MainWinUtil.isOpenMountEquip = true;
			MountEquipUtil.mountEquipDic.Clear();
			Forge.Stop(servers);
		}

		[Fact]
		public void CompoundUsesTheMaterialsTheServerTakes()
		{
			Taps.Click("pack/content/ButtonList/content/CompoundWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("CompoundWindow/content/dragList/panel/list/item0/countLabel") == "1"));
			Assert.Equal("[00b4ff]洗练石[-]", Taps.Text("CompoundWindow/content/dragList/panel/list/item0/nameLabel"));
			Taps.Click("CompoundWindow/content/dragList/panel/list/item0");
			Forge.Press("CompoundWindow/content/compoundBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("CompoundWindow/content/dragList/panel/list/item0/countLabel") == "0"));
			// After the compound the first bag entry holds 3.
			Assert.Equal(3, PackListUtil.getInstance().getData(0).counts);
		}

		// Five mount equipment of one colour go in (one by one or all at once); the server's result shows in the middle.
		[Fact]
		public void MountEquipmentCompoundsIntoTheServersResult()
		{
			// Takes the first of the 16 cells with that icon; First throws if none has it.
			string cell = Enumerable.Range(0, 16).Select(i => Bag + "cell" + i).First(c => Taps.Icon(c) == "105030001");
			Taps.Click(cell);
			Forge.Press("itemDetail/onCompound");
			// A fifth row showing means the list of mount equipment is filled.
			Assert.True(GameServers.RunUntil(() => Taps.Find(ME + "dragList/panel/list/item4") != null));
			Forge.Press(ME + "dragList/panel/list/item0");
			Assert.True(GameServers.RunUntil(() => Taps.Icon(ME + "equipImage0") == "105030001"));
			Forge.Press(ME + "btnCompound");
			// With one piece in, the compound is refused, because five are needed.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请放入五件坐骑装备[-]"));
			// The easy put-in fills the other slots at once: the next check does not wait.
			Forge.Press(ME + "btnEasyPutIn");
			Assert.Equal("105030001", Taps.Icon(ME + "equipImage4"));
			Forge.Press(ME + "btnCompound");
			// The result shows in slot 5, and the put-in slots are emptied.
			Assert.True(GameServers.RunUntil(() => Taps.Icon(ME + "equipImage5") == "105040001"));
			Assert.Null(Taps.Icon(ME + "equipImage0"));
		}

		// Without the switch a mount equipment's compound button only says it is not open.
		[Fact]
		public void MountEquipmentCompoundWaitsForTheSwitch()
		{
			// The switch is turned off before the tap.
			MainWinUtil.isOpenMountEquip = false;
			string cell = Enumerable.Range(0, 16).Select(i => Bag + "cell" + i).First(c => Taps.Icon(c) == "105030001");
			Taps.Click(cell);
			Forge.Press("itemDetail/onCompound");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]坐骑装备尚未开放[-]"));
			Assert.Null(Taps.Find("MECompound"));
		}

		[Fact]
		public void SuitButtonShowsTheWornMountEquipmentsSuit()
		{
			// a purple saddle worn (mount equipment comes from the mount area's messages)
			MountEquipUtil.mountEquipDic[0] = MoreUtil.PackVo("105040001") as EquipVO;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MountEquip"));
			Assert.True(GameServers.RunUntil(() => Taps.Icon("MountEquip/content/equipImage0") == "105040001"));
			Forge.Press("MountEquip/content/btnSuitPro");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MESuitPropPanel/lblProperty") != null));
			// One purple piece of eight gives the current step (1/8). The next, orange, has none
			// yet (0/8).
			Assert.StartsWith("[404040][b]当前属性紫色[ff0000](1/8)[-][/b]\n  生命：+80\n", Taps.Text("MESuitPropPanel/lblProperty"));
			Assert.Contains("[404040][b]下级属性橙色[ff0000](0/8)[-][/b]\n  生命：+160\n", Taps.Text("MESuitPropPanel/lblProperty"));
		}
	}
}
