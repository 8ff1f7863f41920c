using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class MapTests : HudServers
	{
		const string Current = "mapWorld/content/CurrentMapPanel/";

		// The role standing in the main city with its model loaded (roles/10001, a placeholder bundle), and the HUD's map icon.
		public MapTests()
		{
			RoleData role = PlayerData.getInstance().data;
			role.roleId = 100001;
			role.career = 1;
			role.category = "roles";
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			GlobalVar.player.initBody();
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
		}

		// The HUD's map icon opens the map on the current scene: its name and NPCs (scene config); a tap on an NPC offers
		// walking there, which sets the role walking to it.
		[Fact]
		public void MapIconShowsTheCurrentSceneAndWalksToAnNpc()
		{
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/npc") != null));
			Assert.Equal("地图", Taps.Text("mapWorldPanel/frameGo/titleLabel"));
			Assert.Equal("青云城", Taps.Text(Current + "TitleLabel"));
			Assert.Null(Taps.Find(Current + "gameObject/exit"));
			Taps.Click(Current + "gameObject/npc");
			Taps.Click(Current + "gameObject/walkBtn");
			Assert.Equal(new Vector2(2600, 3000), GlobalVar.player.targetPoint);
		}

		// In the faction express's scene the map shows the car where the server puts it (10400323), asked each second.
		[Fact]
		public void FactionExpressMapShowsTheCar()
		{
			AppFacade.getInstance().RegisterProxy(new FECarProxy());
			PlayerData.getInstance().data.sceneId = 10600;
			Taps.Click("funcIconPanel/map");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/gameObject/90007") != null));
			Assert.Equal("dart_1", Taps.Find(Current + "gameObject/gameObject/90007").GetComponentInChildren<UISprite>().spriteName);
			Assert.Equal("逍遥阁", Taps.Text(Current + "gameObject/gameObject/90007/gameObject"));
		}

		// The exits box shows the scene's exits instead; on the world map a scene's "open" shows it on the current-map tab,
		// and transferring (after agreeing to its price) closes the map.
		[Fact]
		public void WorldMapOpensAnotherSceneAndTransferClosesTheMap()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mapWorld"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(Current + "gameObject/npc") != null));
			Taps.Click(Current + "exit");
			Assert.NotNull(Taps.Find(Current + "gameObject/exit"));
			Assert.Null(Taps.Find(Current + "gameObject/npc"));

			Taps.Click("mapWorld/1");
			GameServers.RunFrames(1);
			Taps.Click("MapWorldPanel/2_mapIcon");
			Taps.Click("MapWorldPanel/10300button/openBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Current + "TitleLabel") == "仙盟领地"));
			Taps.Click("mapWorld/1");
			Taps.Click("MapWorldPanel/2_mapIcon");
			Taps.Click("MapWorldPanel/10300button/transferBtn");
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("mapWorldPanel"));
		}
	}
}
