using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.MountWing
{
	[Collection("Engine")]
	public class MountPanelTests : IDisposable
	{
		readonly GameServers servers;

		public MountPanelTests()
		{
			AppFacade.getInstance();	// made before the servers drop every listener: only the proxy below listens
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MountProxy());
		}

		public void Dispose()
		{
			AppFacade.getInstance().RemoveMediator(MountMediator.NAME);
			AppFacade.getInstance().RemoveMediator(CutePetMediator.NAME);
			servers.Dispose();
		}

		// A tab of the pet window's tab list (the bottom bar's pet icon)
		static void Tab(string name)
		{
			PlayerData.getInstance().data.lvl = 20;
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPet");
			Assert.True(GameServers.RunUntil(() => Taps.Find("ButtonList/content/" + name) != null));
			// The condition is never true, so this runs the loop for the whole 600 ms.
			GameServers.RunUntil(() => false, 600);	// the tab list takes a click half a second after the last one
			Taps.Click("ButtonList/content/" + name);
		}

		// The mount tab opens the panel on the mount the server reports (11400401): its grade, the cost of the next.
		static void Open()
		{
			Tab("mount");
			// The grade shown comes from the 11400401 answer; the panel is ready once it appears.
			Assert.True(GameServers.RunUntil(() => Taps.Text("mountLvlLab") == "一阶五星"));
			Assert.Equal("骑 乘", Taps.Text("sitOrOffBtn/label"));
		}

		// The mount equipment (the switch is on in this build) has its tab, which opens its window.
		[Fact]
		public void MountEquipmentTabOpensItsWindow()
		{
			Tab("MountEquip");
			Assert.True(GameServers.RunUntil(() => Taps.Find("MountEquip/content/btnSuitPro") != null));
		}

		// Riding (11400403) and getting off (11400404) turn the button.
		[Fact]
		public void RidingAndGettingOff()
		{
			Open();
			Taps.Click("sitOrOffBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("sitOrOffBtn/label") == "下 马"));
			Taps.Click("sitOrOffBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("sitOrOffBtn/label") == "骑 乘"));
		}

		static void Yes()
		{
			// The alert's button is clickable only once its label is set, so the label is waited
			// for first.
			Assert.True(GameServers.RunUntil(() => Taps.Find("myAlert").GetComponentsInChildren<UILabel>().Any(l => l.text == "确定")));
			Taps.ClickText("确定", "myAlert");
		}

		// Advancing with too few pills asks to pay the gold the server counts (11400152), then advances (11400402) or fails.
		[Fact]
		public void AdvancingPaysTheMissingGoldAndMayFail()
		{
			Open();
			// The condition is never true, so this waits the full 500 ms.
			GameServers.RunUntil(() => false, 500);	// the gold's reply comes after the mount's
			Taps.Click("mountEvolutionBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("desLabel") != null));
			// 40 is the gold counted by 11400152 for the missing pills.
			Assert.Contains("40", Taps.Text("desLabel"));
			Yes();
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]坐骑进阶成功[-]"));

			// This replaces the 11400402 answer, so the second advance gets this body and fails.
			servers.Reply(11400402, "[{\"id\": 51400402, \"body\": {\"1\": 0, \"2\": 6}}]");
			// Waits for the success notice to clear, so the next check reads only the new notice.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == null));
			Taps.Click("mountEvolutionBtn");
			Yes();
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]坐骑进阶失败，祝福值增加[-]"));
		}
	}
}
