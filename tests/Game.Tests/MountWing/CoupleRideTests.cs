using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.MountWing
{
	/// <summary>
	/// Every test in the "Engine" collection shares the engine's singletons (AppFacade, PlayerData,
	/// GlobalVar), so xUnit runs them one after another.
	/// </summary>
	[Collection("Engine")]
	public class CoupleRideTests : IDisposable
	{
		readonly GameServers servers;

		public CoupleRideTests()
		{
			AppFacade.getInstance();	// made before the servers drop every listener: only the proxy below listens
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MountProxy());
			// the hero stands in the scene's things with its model loaded, as the game scene brings it in
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			// The replies below carry 7 in field 1, and Dispose removes thing 7, so this id must
			// stay in step with both.
			PlayerData.getInstance().data.roleId = 7;
			GlobalVar.player.initBody();
			// The model loads over several frames, and the sedan is looked for under the avatar's
			// transform, so the avatar must exist first.
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
			ThingUtil.add(GlobalVar.player);
		}

		public void Dispose()
		{
			ThingUtil.removeThing(7);
			// PlayerData outlives the test: the role fields are put back so the next test in the
			// collection starts blank.
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			servers.Dispose();
		}

		// The wedding the server announces (80101401, here after the marriage request) plays its show with the couple
		// in it, the world hidden, and the groom rides the flower sedan; its end (80101402) brings the world back.
		[Fact]
		public void TheWeddingShowAndTheSedanRide()
		{
			GameObject map = GlobalVar.map.gameObject, mainUI = DataUtils.getMainUIGo;	// the scene's map and HUD
			servers.Reply(10101401, "[{\"id\": 80101401, \"body\": {\"1\": 7, \"2\": 8, \"3\": \"剑圣\", \"4\": \"仙子\", \"5\": 2}}]");
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10101401));
			Assert.True(GameServers.RunUntil(() => Taps.Find("jieHunAnimation(Clone)/Camera/cha00/xianlv2(Clone)") != null));
			Assert.NotNull(Taps.Find("jieHunAnimation(Clone)/Camera/cha01/xianlv1(Clone)"));
			Assert.Equal("仙子", MarryUtil.selfData.wife_name);
			Assert.False(map.activeSelf);
			Assert.False(mainUI.activeSelf);
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar.transform.Find("huaxhe(Clone)") != null));

			servers.Reply(10101402, "[{\"id\": 80101402, \"body\": {\"1\": 7}}]");
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10101402));
			// The world coming back and the show's object going away are waited for together, as
			// they need not happen on the same frame.
			Assert.True(GameServers.RunUntil(() => map.activeSelf && Taps.Find("jieHunAnimation(Clone)") == null));
			Assert.True(mainUI.activeSelf);
			Assert.Null(CoupleRide.instance);
			// The sedan leaves the avatar on a later frame than the show ends, so this is waited
			// for, not asserted at once.
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar.transform.Find("huaxhe(Clone)") == null));
		}
	}
}
