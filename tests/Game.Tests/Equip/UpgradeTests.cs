using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Upgrade (UpgradeEquipWindow) and to-orange (ToOrangeWindow), pages of the forge window: the worn weapon is chosen,
	// the next equipment and the material show, the server's answer puts the new equipment on.
	[Collection("Engine")]
	public class UpgradeTests : IDisposable
	{
		const string List = "PlayerequipPanel/equipList/panel/list/";
		readonly GameServers servers = Forge.Start();

		public void Dispose() { Forge.Stop(servers); }

		[Fact]
		public void UpgradePutsOnTheEquipmentTheServerGives()
		{
			Forge.Open("equipupgrade");
			Assert.True(GameServers.RunUntil(() => Taps.Text("equipupgrade/content/nextProText") == "[1e0f00]攻击：[00ff00]180[-]\n"));
			// 3/2 means 3 stones in the bag for the 2 needed.
			Assert.Equal("[1e0f00]消耗材料：[00b4ff]升级石[-]x[00ff00]3/2[-]", Taps.Text("equipupgrade/content/materialText"));
			Forge.Press("equipupgrade/content/oneBtn");
			// the bag's unbound stones unbind the bound weapon: asked first
			Forge.Confirm("使用了未绑定的材料，升级后的装备不再绑定，确定升级吗？");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]升级成功，获得玄霄剑[-]"));
			// The weapon at index 1 is replaced by the new one's id.
			Assert.Equal("101140021", PlayerInfoUtil.equipList[1].id);
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item0/nameLabel") == "[ff00ff]玄霄剑 +5[-]"));
		}

		[Fact]
		public void ToOrangeShowsTheOrangeEquipmentTheServerGives()
		{
			Forge.Open("EquipToOrange");
			Assert.True(GameServers.RunUntil(() => Taps.Text("EquipToOrange/content/nextProText") == "[1e0f00]攻击：[00ff00]160[-]\n"));
			Forge.Press("EquipToOrange/content/oneBtn");
			Forge.Confirm("使用了未绑定的材料，升橙后的装备不再绑定，确定升橙吗？");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]升橙成功，获得橙霄剑[-]"));
			Assert.Equal("101140120", PlayerInfoUtil.equipList[1].id);
		}

		// Only equipment of the configured level and colour can go up: the blue clothes are refused on both pages.
		[Theory]
		[InlineData("equipupgrade", "[ffee02]该装备不能升级[-]")]
		[InlineData("EquipToOrange", "[ffee02]该装备不能升橙[-]")]
		public void LowEquipmentIsRefused(string page, string notice)
		{
			Forge.Open(page);
			// "[1e0f00]" alone is the text before the data comes.
			Assert.True(GameServers.RunUntil(() => Taps.Text(page + "/content/nextProText") != "[1e0f00]"));
			// Item 1 is the blue clothes.
			Forge.Press(List + "item1");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == notice));
		}
	}
}
