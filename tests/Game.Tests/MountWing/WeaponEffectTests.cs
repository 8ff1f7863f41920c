using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.MountWing
{
	[Collection("Engine")]
	public class WeaponEffectTests : IDisposable
	{
		const string Cells = "pack/content/listContainer/dragList/panel/list/item0/";
		readonly GameServers servers;

		public WeaponEffectTests()
		{
			AppFacade.getInstance();	// made before the servers drop every listener: only the proxy below listens
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.gender = 1;
			// the hero stands in the scene with its model loaded, as the game scene brings it in
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			GlobalVar.player.initBody();
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
		}

		public void Dispose()
		{
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			servers.Dispose();
		}

		// Wearing a weapon with a show (useShow in the item table) first plays it: the screen darkens, the dragon balls
		// gather, and only then is the weapon used (10100305), which the server takes from the bag.
		[Fact]
		public void WearingTheWeaponPlaysItsShowFirst()
		{
			// The bag has 25 cells, and one weapon, 101150001, in cell 0; the packCounts wait
			// below checks for the 25.
			servers.Reply(10100301, "[{\"id\": 50100301, \"body\": {\"1\": 2, \"2\": 25, \"3\": [{\"1\": 101150001, \"2\": 0, \"3\": 1}]}}]");
			// The 80100301 push that comes with the use's answer is what empties cell 0.
			servers.Reply(10100305, "[{\"id\": 50100305}, {\"id\": 80100301, \"body\": {\"1\": 2, \"2\": [{\"1\": 2, \"2\": {\"1\": 101150001, \"2\": 0, \"3\": 1}}]}}]");
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Cells + "cell0/icon") != null));
			Taps.Click(Cells + "cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Text("itemDetail/onEquipBtn/label") == "装备"));
			// The button listens from its first frame on, so two frames run before the click.
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onEquipBtn");

			GameServers.RunFrames(2);
			// Two frames after the click the show is up, yet the weapon is still in cell 0: it is
			// used only after the show.
			Assert.NotNull(Taps.Find("WeaponEffectPanel"));
			Assert.NotNull(PackListUtil.getInstance().getData(0));
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getData(0) == null));
		}
	}
}
