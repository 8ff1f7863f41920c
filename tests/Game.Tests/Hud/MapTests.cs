using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class MapTests : HudServers
	{
		/// <summary>
		/// Path prefix of the map window's current-map tab; the tests below append the names of its
		/// parts.
		/// </summary>
		const string Current = "mapWorld/content/CurrentMapPanel/";

		// The role standing in the main city with its model loaded (roles/10001, a placeholder bundle) in the game world as
		// GameLoader makes it (the scene's exits and NPCs), and the HUD's map icon.
		public MapTests()
		{
			// The role is set before the HUD opens and the world starts, so both are built for
			// this role.
			RoleData role = PlayerData.getInstance().data;
			role.roleId = 100001;
			role.career = 1;
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			// The world is made last, after the HUD and its top-right panel exist.
			GlobalVar.gameWorld = new GameObject("GameWorld").AddComponent<GameWorld>();
			// The hero's model loads over later frames, and every test here starts with it in
			// place.
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
		}

		// The HUD's map icon opens the map on the current scene: its name and NPCs (scene config); a tap on an NPC offers
		// walking there, which ends in his talk (his tasks asked: 11400350).
		[Fact]
		public void MapIconShowsTheCurrentSceneAndWalksToAnNpc()
		{
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			// Registered before the tap, so the talk that the walk ends in finds its reply.
			servers.Reply(11400350, "[{\"id\": 51400350}]");
			// Stands 200 short of the NPC at 2600,3000, so the walk is short.
			GlobalVar.player.setTitlePoint(2400, 3000);
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/npc") != null));
			Assert.Equal("地图", Taps.Text("mapWorldPanel/frameGo/titleLabel"));
			Assert.Equal("青云城", Taps.Text(Current + "TitleLabel"));
			// The current-map tab opens on the NPC list, with the exits box hidden.
			Assert.Null(Taps.Find(Current + "gameObject/exit"));
			Taps.Click(Current + "gameObject/npc");
			Taps.Click(Current + "gameObject/walkBtn");
			// The walk targets the NPC's own point, not a point beside him.
			Assert.Equal(new Vector2(2600, 3000), GlobalVar.player.targetPoint);
			Assert.True(GameServers.RunUntil(() => Taps.Find("npcTalk") != null));
			Assert.Equal(801010006, NpcTalkConfig.selectNpcId);
		}

		// In the faction express's scene the map shows the car where the server puts it (10400323), asked each second.
		[Fact]
		public void FactionExpressMapShowsTheCar()
		{
			AppFacade.getInstance().RegisterProxy(new FECarProxy());
			// Set before the map opens, so the map opens on the faction express's scene.
			PlayerData.getInstance().data.sceneId = 10600;
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/gameObject/90007") != null));
			Assert.Equal("dart_1", Taps.Find(Current + "gameObject/gameObject/90007").GetComponentInChildren<UISprite>().spriteName);
			Assert.Equal("逍遥阁", Taps.Text(Current + "gameObject/gameObject/90007/gameObject"));
		}

		// The exits box shows the scene's exits instead; on the world map a scene's "open" shows it on the current-map tab,
		// and transferring (after agreeing to its price) closes the map: the server (10400118) sets the role in that scene,
		// where the map opens.
		[Fact]
		public void WorldMapOpensAnotherSceneAndTransferClosesTheMap()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mapWorld"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/npc") != null));
			Taps.Click(Current + "exit");
			Assert.NotNull(Taps.Find(Current + "gameObject/exit"));
			Assert.Null(Taps.Find(Current + "gameObject/npc"));

			Taps.Click("mapWorld/1");
			// The world map's scene icons come up a frame after its tab is chosen.
			GameServers.RunFrames(1);
			Taps.Click("MapWorldPanel/2_mapIcon");
			Taps.Click("MapWorldPanel/10300button/openBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Current + "TitleLabel") == "仙盟领地"));
			// The "open" left the current-map tab chosen, so the world tab is chosen again before
			// transferring.
			Taps.Click("mapWorld/1");
			Taps.Click("MapWorldPanel/2_mapIcon");
			Taps.Click("MapWorldPanel/10300button/transferBtn");
			// One wait lets the price dialog come up, the next lets the confirm close the map.
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("mapWorldPanel"));
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 10300));
			// The server's push sets this point, not the scene's entry.
			Assert.Equal(new Vector2(3075, 11168), GlobalVar.player.currentPoint);
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Current + "TitleLabel") == "仙盟领地"));
		}

		// Entering the scene brings its NPC (named from the robot config) and its exit (the exit effect) in.
		[Fact]
		public void TheScenesNpcAndExitStandInIt()
		{
			Assert.True(GameServers.RunUntil(() => Taps.Text("Thing/801010006/name/Label") == "村长"));
			Assert.Equal(new Vector2(2600, 3000), ThingUtil.getThingById(801010006).currentPoint);
			Assert.Equal(new Vector2(300, 4500), ThingUtil.getThingById(60100).currentPoint);
			Assert.True(GameServers.RunUntil(() => ThingUtil.getThingById(60100).avatar != null));
		}

		// Walking to the map's exit plays it: the server is asked for its scene (10400120), whose push sets the role at the
		// exit back, among the new scene's things; the HUD leaves its icons in the newbie village, the map follows; the hero
		// shows again with his name.
		[Fact]
		public void WalkingIntoAnExitChangesTheScene()
		{
			// Stands 200 from the exit at 300,4500.
			GlobalVar.player.setTitlePoint(300, 4300);
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/npc") != null));
			Taps.Click(Current + "exit");
			Taps.Click(Current + "gameObject/exit");
			Taps.Click(Current + "gameObject/walkBtn");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 60100));
			Assert.Equal(new Vector2(2200, 300), GlobalVar.player.currentPoint);
			// The old scene's exit is gone, and the new scene's things replace it.
			Assert.Null(ThingUtil.getThingById(60100));
			Assert.True(ThingUtil.getThingById(10100) is ExitEffect);
			// The newbie village has no function icons.
			Assert.Null(Taps.Find("funcIconPanel"));
			Assert.Equal("新手村", Taps.Text(Current + "TitleLabel"));
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar.activeSelf));
			Assert.NotNull(Taps.Find("Thing/100001/name/Label"));
		}

		// A pet sent to fight (11400503) stands behind the hero and follows its walk; resting takes it away.
		[Fact]
		public void FightingPetFollowsTheHeroUntilItRests()
		{
			AppFacade.getInstance().RegisterProxy(new PetProxy());
			AppFacade.getInstance().RegisterProxy(new MountProxy());
			// A round point, so the pet's spot behind the hero is 1000 - PET_DISTANCE on x.
			GlobalVar.player.setTitlePoint(1000, 1000);
			// Only field 2 differs from the rest reply below: 1 here, 0 there.
			servers.Reply(11400503, "[{\"id\": 51400503, \"body\": {\"1\": 1001, \"2\": 1}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("restOrfightBtn/label") == "休息"));
			Taps.Click("restOrfightBtn");
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.pet is MyPet pet && pet.avatar != null));
			Assert.Equal(new Vector2(1000 - ThingUtil.PET_DISTANCE, 1000), GlobalVar.player.pet.currentPoint);

			GlobalVar.player.moveToObject(new Vector2(1600, 1000), RolePlayer.SCENE);
			// 200 frames bring the hero the 600 units to his target.
			GameServers.RunFrames(200);
			Assert.Equal(new Vector2(1600, 1000), GlobalVar.player.currentPoint);
			// The pet may still be closing in, so only a range is asserted for it.
			Assert.InRange(GlobalVar.player.pet.currentPoint.x, 1300, 1600);

			servers.Reply(11400503, "[{\"id\": 51400503, \"body\": {\"1\": 1001, \"2\": 0}}]");
			Taps.Click("restOrfightBtn");
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.pet == null));
			Assert.Null(ThingUtil.getThingById(1001));
		}
	}
}
