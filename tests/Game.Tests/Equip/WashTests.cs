using System;
using System.IO;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Wash (EquipWashWindow, EquipVolumeWashWindow, EquipWashMediator, EquipWashProxy): the page asks the server for the
	// worn weapon's wash attributes, washes once or eight times, and saves what the player keeps.
	[Collection("Engine")]
	public class WashTests : IDisposable
	{
		/// <summary>
		/// Path prefixes of the wash page, the eight-wash window and the equipment list on the
		/// player panel.
		/// </summary>
		const string Win = "equipwash/content/";
		const string Volume = "EquipVolumeWashWindow/content/";
		const string List = "PlayerequipPanel/equipList/panel/list/";
		/// <summary>
		/// Each test starts its own servers, and Dispose stops them, so a reply a test overrides
		/// never reaches the next one.
		/// </summary>
		readonly GameServers servers = Forge.Start();

		public WashTests()
		{
			Forge.Open("equipwash");
			// Waiting for the server's attack value means every test starts after the wash
			// attributes have arrived, not on an empty page.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currProObj/currProText1") == "攻击: +20"));
		}

		public void Dispose() { Forge.Stop(servers); }

		[Fact]
		public void WashThenSaveKeepsTheServersAttributes()
		{
			Assert.Equal("生命: +80", Taps.Text(Win + "currProObj/currProText2"));
			Assert.Equal("30/100", Taps.Text(Win + "expBar/label"));
			Forge.Press(Win + "washBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "washProObj/washProText1") == "攻击: +45"));
			// One wash moves the bar from 30/100 to 40/100.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "expBar/label") == "40/100"));
			Forge.Press(Win + "saveBtn");
			// the purple life attribute is not locked: asked first
			Forge.Confirm("有紫色以上的属性没有锁定，保存后会被替换，确定保存吗？");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currProObj/currProText2") == "生命: +120"));
			// Saving empties the wash row. Only the kept values stay on the current row.
			Assert.Equal("", Taps.Text(Win + "washProObj/washProText1"));
			// The saved value has to reach the player's equipment data as well as the label.
			Assert.Equal(120, PlayerInfoUtil.equipList[1].washInfo.currWashInfo[1].currPro);
		}

		[Fact]
		public void VolumeWashShowsEightGroupsAndSavesTheChosenOne()
		{
			// Eight groups, each one attack row valued 21 to 28, so group n shows 20+n (group 3 is
			// +23, group 8 is +28). Field 2 sets the bar to 60/100.
			servers.Reply(11400605, "[{\"id\": 51400605, \"error\": 0, \"body\": {\"1\": 101140020, \"2\": 60, \"3\": ["
				+ string.Join(", ", new[] { 21, 22, 23, 24, 25, 26, 27, 28 }.Select(v => "{\"1\": [{\"1\": 1, \"2\": 3, \"3\": " + v + ", \"4\": 1, \"5\": 50}]}")) + "]}}]");
			Forge.Press(Win + "volumeWashBtn");
			Forge.Press(Volume + "volumeWashBtn");
			// eight washes take more stones than the bag holds: paying the rest is asked first
			Assert.True(GameServers.RunUntil(() => Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel") == "材料不足，是否花费280元宝补足？"));
			Forge.Press("NoMoreTipsWindow/content/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Volume + "washProText8-1") == "攻击: +28"));
			Assert.Equal("攻击: +23", Taps.Text(Volume + "washProText3-1"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Volume + "expBar/label") == "60/100"));
			Taps.Click(Volume + "selectBox3");
			Forge.Press(Volume + "saveBtn");
			Forge.Confirm("有紫色以上的属性没有锁定，保存后会被替换，确定保存吗？");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currProObj/currProText1") == "攻击: +45"));
		}

		// The volume wash opened on the blue clothes (two rows) then shows the purple weapon's third row.
		[Fact]
		public void VolumeWashOnTheClothesThenTheWeaponShowsTheWeaponsThirdRow()
		{
			// The shipped weapon reply is kept so it can be put back before returning to the
			// weapon.
			string weapon = File.ReadAllText(Path.Combine(servers.Data, "game", "11400607.json"));
			// The clothes answer with two rows (defence, then a second one), against the weapon's
			// three.
			servers.Reply(11400607, "[{\"id\": 51400607, \"error\": 0, \"body\": {\"1\": 101230010, \"2\": {\"1\": 10, \"2\": {\"1\": ["
				+ "{\"1\": 2, \"2\": 3, \"3\": 15, \"4\": 1, \"5\": 50}, {\"1\": 3, \"2\": 2, \"3\": 40, \"4\": 2, \"5\": 200}]}}}}]");
			Forge.Press(List + "item1");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currProObj/currProText1") == "防御: +15"));
			Forge.Press(Win + "volumeWashBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Volume + "currProText1") == "防御: +15"));
			// The weapon reply is restored before its item is pressed, so the open volume window
			// is refilled from it.
			servers.Reply(11400607, weapon);
			Forge.Press(List + "item0");
			// The third row has to appear even though the window was last built with two.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Volume + "washProText1-3") == "暴击: +5"));
			Assert.Equal("攻击: +20", Taps.Text(Volume + "washProText1-1"));
		}

		// With three attributes at most two are locked; a refused wash shows no result.
		[Fact]
		public void LocksStopBelowTheAttributeCountAndARefusedWashShowsNothing()
		{
			// All three locks are pressed. The third must be refused.
			for (int i = 1; i <= 3; i++)
				Forge.Press(Win + "lockObj/lockbtn" + i);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]最多只能锁定2条属性[-]"));
			Assert.Equal(new[] { true, true, false }, EquipWashConfig.lockStatus.GetRange(0, 3).ToArray());
			// A reply that carries only error 5 stands for a refused wash.
			servers.Reply(11400605, "[{\"id\": 51400605, \"error\": 5}]");
			Forge.Press(Win + "washBtn");
			// The condition never holds, so the engine runs the whole 500. A late result would
			// show by then.
			GameServers.RunUntil(() => false, 500);
			Assert.Equal("", Taps.Text(Win + "washProObj/washProText1"));
		}
	}
}
