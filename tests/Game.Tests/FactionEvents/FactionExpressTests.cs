using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.FactionEvents
{
	/// <summary>
	/// Tests in the "Engine" collection run serially because they share static game state.
	/// </summary>
	[Collection("Engine")]
	public class FactionExpressTests : IDisposable
	{
		const string Win = "FECarInfoWindow/content/";
		const string List = Win + "dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public FactionExpressTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FECarProxy());
			AppFacade.getInstance().RegisterProxy(new FERankProxy());
			// This name is the own faction: the rank row carrying it is drawn green.
			PlayerData.getInstance().data.factionVo = new FactionVo { name = "逍遥阁" };
			// currPage is static. Reset it so the drag test's first drag asks for the page after
			// 1.
			FactionExpressUtil.currPage = 1;
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// the faction hall's express icon opens the info window, which asks the rank's first page
		static void Open()
		{
			FactionProtectTests.ClickHallIcon("factionExpress");
			// Waiting for item2 makes sure the first page is laid out before any assertion.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item2/nameLabel") == "天音寺"));
		}

		// The info list: rank, faction, resources, the own faction in green, and the time left of the running activity.
		[Fact]
		public void ExpressIconListsTheFactionsByResources()
		{
			Open();
			Assert.Equal("剩余时间：20:00", Taps.Text(Win + "TimeLal"));
			Assert.Equal("1", Taps.Text(List + "item0/hangLabel"));
			Assert.Equal("青云门", Taps.Text(List + "item0/nameLabel"));
			Assert.Equal("8600", Taps.Text(List + "item0/pointLabel"));
			// item1 must hold the faction named in the constructor.
			Assert.Equal(Color.green, Taps.Find(List + "item1/nameLabel").GetComponent<UILabel>().color);
			Assert.Equal(Color.white, Taps.Find(List + "item0/nameLabel").GetComponent<UILabel>().color);
		}

		// A drag past the end asks the next page and adds it; past the last page it only tells so.
		[Fact]
		public void DragAddsTheNextPageUntilTheLast()
		{
			Open();
			// This page holds one faction, which lands after the first page's items 0 to 7 as
			// item8.
			servers.Reply(10400322, "[{\"id\": 50400322, \"body\": {\"1\": 2, \"2\": 2, \"3\": 1200, \"4\": [{\"1\": 4, \"2\": \"鬼王宗\", \"3\": 900}]}}]");
			// Dragging the last item of the first page 300 up goes past the end of the list.
			Player.Program.Run("drag " + List + "item7 0 300");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item8/nameLabel") == "鬼王宗"));
			Player.Program.Run("drag " + List + "item8 0 300");
			// This is the game's general "nothing found" notice, shown when no further page comes.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]没有找到符合条件的物品[-]"));
		}

		// Before the activity opens the window shows its opening times from the config.
		[Fact]
		public void ClosedActivityShowsItsOpeningTimes()
		{
			// Zero resources in the reply make the time label show the config's opening times
			// instead of a time left.
			servers.Reply(10400322, "[{\"id\": 50400322, \"body\": {\"1\": 1, \"2\": 1, \"3\": 0, \"4\": [{\"1\": 1, \"2\": \"青云门\", \"3\": 0}]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FECarInfoWindow"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "TimeLal") == "活动未开启，开启时间：19:00-19:30\n21:00-21:30\n"));
		}

		// The rank the server pushes when the activity ends opens the rank window: rank, faction, score, award.
		[Fact]
		public void EndRankPushOpensTheRankWindow()
		{
			// The rank push rides in the same answer as the info reply, so opening the window
			// alone brings it.
			servers.Reply(10400322, "[{\"id\": 50400322, \"body\": {\"1\": 1, \"2\": 1}}, {\"id\": 80400365, \"body\": {\"1\": ["
				+ "{\"1\": 1, \"2\": \"青云门\", \"5\": 8600, \"6\": 3000}, {\"1\": 2, \"2\": \"逍遥阁\", \"5\": 7400, \"6\": 2000}]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FECarInfoWindow"));
			const string Rank = "factionExpressRankWindow/content/FERankRooView/dragList/panel/list/";
			Assert.True(GameServers.RunUntil(() => Taps.Text(Rank + "item1/NameLabel") == "逍遥阁"));
			Assert.Equal("1", Taps.Text(Rank + "item0/IndexLabel"));
			Assert.Equal("8600", Taps.Text(Rank + "item0/ScoreLabel"));
			Assert.Equal("3000", Taps.Text(Rank + "item0/AwardLabel"));
		}

		// the express NPC's talk offers the cars: its OK opens the car window
		void OpenCars()
		{
			DeliveryTests.TalkInScene(servers, 10600, "FECarChooseView", "选一辆商车，护送它为仙盟运回资源。");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cars + "FECarDetailView_2/NameLabel") == "黄金商车"));
			// Give the car window two frames before the tests click into it.
			GameServers.RunFrames(2);
		}

		/// <summary>
		/// A const may be declared after the members that use it.
		/// </summary>
		const string Cars = "factionExpressCarWindow/content/FECarRootView/";

		// Each car's name, award and cost, and the times left (10100646); the gold one chosen is asked for, the server's car
		// kept and the window closed.
		[Fact]
		public void ChosenCarIsAskedForAndKept()
		{
			// FECar is static. Zeroing it makes the wait for 90007 prove the value came from this
			// answer.
			FECarData.FECar = 0;
			OpenCars();
			// Only the end is checked; the lines before the count come from config.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cars + "TipLabel").EndsWith("\n今日剩余次数：3")));
			Assert.Equal("奖励：1.5倍资源", Taps.Text(Cars + "FECarDetailView_1/LevelLabel"));
			Assert.Equal("消耗50元宝", Taps.Text(Cars + "FECarDetailView_2/SelectBox/label"));
			Taps.Click(Cars + "FECarDetailView_2/SelectBox");
			Assert.False(Taps.Find(Cars + "FECarDetailView_0/SelectBox").GetComponent<CheckBox>().Selected);
			Taps.ClickText("开始护送", Cars);
			// 90007 is the server's car id, not the index of the view that was clicked.
			Assert.True(GameServers.RunUntil(() => FECarData.FECar == 90007));
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionExpressCarWindow") == null));
		}

		// With no car chosen the window says so and stays.
		[Fact]
		public void NoCarChosenIsRefused()
		{
			OpenCars();
			Taps.Click(Cars + "FECarDetailView_0/SelectBox");
			Taps.ClickText("开始护送", Cars);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请先选择一辆商车[-]"));
			// On refusal the window stays open.
			Assert.NotNull(Taps.Find("factionExpressCarWindow"));
		}

		// In the faction express scene the map lists the escort NPC: a tap walks the hero to him, his talk offers the cars
		// and the car window shows the times left (10100646).
		[Fact]
		public void MapsEscortNpcOffersTheCars()
		{
			// This is the same setup as TalkInScene, but the NPC is reached through the map
			// instead of a direct talk.
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			servers.Reply(11400350, "[{\"id\": 51400350}]");
			PlayerData.getInstance().data.sceneId = 10600;
			PlayerData.getInstance().data.career = 1;
			// GameWorld makes GlobalVar.player. Its avatar must exist before setTitlePoint is
			// called.
			GlobalVar.gameWorld = new GameObject("GameWorld").AddComponent<GameWorld>();
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
			GlobalVar.player.setTitlePoint(1700, 2400);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("mapWorld"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("CurrentMapPanel/dragList/panel/list/item0/nameLabel") == "护镖使者"));
			Taps.Click("CurrentMapPanel/dragList/panel/list/item0");
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == "选一辆商车，护送它为仙盟运回资源。"));
			Taps.ClickText("护送商车", "FECarChooseView");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Cars + "TipLabel") != null && Taps.Text(Cars + "TipLabel").EndsWith("\n今日剩余次数：3")));
		}

		// The find button walks the player to the own faction's car, at the position the server gives.
		[Fact]
		public void FindWalksToTheOwnFactionsCar()
		{
			// Without a GameWorld there is no player to take the target point.
			GlobalVar.gameWorld = new GameObject("GameWorld").AddComponent<GameWorld>();
			Open();
			Taps.ClickText("寻找商车", "FECarInfoWindow");
			// The target is the car position given in the server's reply.
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.targetPoint == new Vector2(3200, 5400)));
			Assert.False(FactionExpressUtil.ClickRankRoad);
		}
	}
}
