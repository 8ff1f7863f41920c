using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// Intensify (IntensifyWindow, IntensifyMediator, IntensifyProxy): the forge icon opens it on the first worn equipment,
	// the server's info shows the progress and costs, intensifying adds progress and, when it says so, a level.
	[Collection("Engine")]
	public class IntensifyTests : IDisposable
	{
		const string Win = "equipintensify/content/";
		readonly GameServers servers = Forge.Start();

		public void Dispose() { Forge.Stop(servers); }

		[Fact]
		public void IntensifyRaisesTheLevelTheServerReports()
		{
			Forge.Open();
			// 40% means the server's info has arrived.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "expBar/label") == "40%"));
			Assert.Equal("[1e0f00]消耗材料：[00ff00]强化石[-]x2", Taps.Text(Win + "materialText"));
			Assert.Equal("[1e0f00]攻击：60\n", Taps.Text(Win + "currProText"));
			Forge.Press(Win + "oneBtn");
			// Attack goes from 60 to 72 with the reported level.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currProText") == "[1e0f00]攻击：72\n"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "currentEquip/qianghuaLvl") == "[FFFF00]+6[-]"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("PlayerequipPanel/equipList/panel/list/item0/nameLabel") == "[ff00ff]紫霄剑 +6[-]"));
		}

		// A refused intensify changes nothing; an answer for another equipment only warns.
		[Fact]
		public void RefusedOrOtherEquipmentsAnswerLeavesTheLevel()
		{
			Forge.Open();
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "expBar/label") == "40%"));
			// The refusal replaces the default answer before the press.
			servers.Reply(11400602, "[{\"id\": 51400602, \"error\": 3}]");
			Forge.Press(Win + "oneBtn");
			GameServers.RunUntil(() => false, 500);
			servers.Reply(11400602, "[{\"id\": 51400602, \"error\": 0, \"body\": {\"1\": 1, \"2\": 2, \"3\": 60, \"4\": 1}}]");
			// The page's buttons take a click only some time after the last one.
			GameServers.RunUntil(() => false, 600);
			Forge.Press(Win + "oneBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]强化的装备已更换[-]"));
			// Level 5 and 40% stay as they were after both answers.
			Assert.Equal(5, PlayerInfoUtil.equipList[1].intensifyLevel);
			Assert.Equal("40%", Taps.Text(Win + "expBar/label"));
		}
	}
}
