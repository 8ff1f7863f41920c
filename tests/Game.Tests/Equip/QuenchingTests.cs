using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Quenching (QuenchingWindow, the forge's "传承" page; QuenchingMediator, QuenchingCommand, QuenchingProxy): bag
	// equipment of one colour and level goes in, the server's answer shows the new equipment with its extra attributes.
	[Collection("Engine")]
	public class QuenchingTests : IDisposable
	{
		const string Win = "EquipInherit/content/";
		const string Bag = "PlayerequipPanel/equipList/panel/list/";
		readonly GameServers servers = Forge.Start();

		public QuenchingTests()
		{
			Forge.Open("EquipInherit");
			// Item 2 listed means the worn list is filled.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bag + "item2") != null));
		}

		public void Dispose() { Forge.Stop(servers); }

		[Fact]
		public void QuenchingGivesTheServersEquipmentWithItsExtraAttributes()
		{
			// Both pieces are of one colour and level, so both go in.
			Forge.Press(Bag + "item1");
			Forge.Press(Bag + "item2");
			Assert.Equal("101330010", Taps.Icon(Win + "leftEquip1"));
			Forge.Press(Win + "quenchBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "superLabel") == "寒铁头盔\n攻击: +35 (10-50)\n生命: +12 (5-30)"));
			Assert.Equal("101340010", Taps.Icon(Win + "resultEquip"));
			// The put-in slot is emptied once the result shows.
			Assert.True(string.IsNullOrEmpty(Taps.Icon(Win + "leftEquip0")));
		}

		// Only equipment of the first one's colour and level goes in.
		[Fact]
		public void OtherColourOrLevelIsNotPutIn()
		{
			Forge.Press(Bag + "item1");
			// Item 0 differs in colour or level from item 1, so it is refused.
			Forge.Press(Bag + "item0");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]只能放入品质和等级相同的装备[-]"));
			Assert.True(string.IsNullOrEmpty(Taps.Icon(Win + "leftEquip1")));
		}

	}
}
