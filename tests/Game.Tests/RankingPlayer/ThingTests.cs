using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.RankingPlayer
{
	[Collection("Engine")]
	public class ThingTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public ThingTests()
		{
			PlayerData.getInstance().data.roleId = 100001;
			PlayerData.getInstance().data.nickname = "Hero01";
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
		}

		public void Dispose()
		{
			// Both values are static and would carry into the next test.
			FactionUtil.guardList = null;
			PackListUtil.getInstance().packCounts = 0;
			servers.Dispose();
		}

		// Entering the game scene brings the hero in: its model (career 1's) loads under the scene's things, named, with
		// the animation listener that hands the model's events to it.
		[Fact]
		public void HeroEntersTheGameSceneWithItsModel()
		{
			// The main panel goes under the main UI and gets two frames before the loader, which
			// enters the scene, is created.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			GameServers.RunFrames(2);
			new GameObject("GameLoader").AddComponent<GameLoader>();
			Assert.True(GameServers.RunUntil(() => Taps.Text("Thing/100001/name/Label") == "Hero01" && GlobalVar.player.avatar != null));
			Assert.Same(GlobalVar.player, GlobalVar.player.avatar.GetComponent<AnimationListener>().player);
		}

		// A thing with a countdown (a guarded monster) shows the time left under its name when the guard list refreshes.
		[Fact]
		public void GuardedMonsterShowsItsTimeLeft()
		{
			AnData an = new AnData();
			an.roleId = 7;
			an.nickname = "守护神兽";
			an.srcCid = "10001";
			an.category = "roles";
			// An end time 90 ahead shows as 01:30, or 01:29 once a second has passed.
			an.endTime = GlobalVar.cur_tick + 90;
			AnimalPlayer monster = ThingUtil.addAnimal(an);
			Assert.True(GameServers.RunUntil(() => monster.GetTitle() != null));
			FactionUtil.addGuardMonster(monster);
			FactionUtil.refreshGuardMonsterTime();
			Assert.Matches("^守护神兽\n01:(30|29)$", monster.GetTitle().text);
		}

		// A drop cannot be picked up with the bag full, nor while still protected for its owner: the game says which.
		[Fact]
		public void FullBagOrProtectedDropIsNotPickedUp()
		{
			// With an empty list and a count of 0, the bag has no room, so the first pickup is
			// refused as full.
			PackListUtil.getInstance().setDataProvides(0, new System.Collections.Generic.List<PackUpdateVO>());
			OperateAlert.getInstance().Dispose();	// a notice still up or queued would hold back this test's
			DropItemThing drop = new DropItemThing();
			DropItemData item = new DropItemData();
			item.roleId = 8;
			item.cid = "101110001";
			// Protection runs 600 ahead, so it still holds when the second pickup is tried.
			item.protectTime = GlobalVar.cur_tick + 600;
			drop.data = item;
			drop.onPickup(null);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]背包已满[-]"));
			// The bag now has room, so only the protection can stop the pickup.
			PackListUtil.getInstance().packCounts = 10;
			OperateAlert.getInstance().Dispose();
			drop.onPickup(null);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]该物品处于保护中[-]"));
		}
	}
}
