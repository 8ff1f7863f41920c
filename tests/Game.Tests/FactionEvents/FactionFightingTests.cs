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
	public class FactionFightingTests : IDisposable
	{
		const string Win = "FactionFightingWindow/content/";
		const string Persons = Win + "bgImage2/dragList/panel/list/";
		/// <summary>
		/// The "4" and "5" records fill fightingData's a and b names, as the first test checks.
		/// </summary>
		const string Duel = "{\"1\": 60, \"2\": 1, \"3\": 180, \"4\": {\"1\": 9, \"2\": \"Hero01\", \"6\": 40}, \"5\": {\"1\": 3, \"2\": \"碧瑶\", \"6\": 42}}";
		readonly GameServers servers = new GameServers();

		public FactionFightingTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FactionFightingProxy());
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			// The task bar is built so that the waiting hall has one to hide, and the tasks test
			// can show it again.
			new TaskAndTeamPanel(MainPanel.topLeft);
			new TopRightPanel(MainPanel.topRight);
			PlayerData.getInstance().data.sceneId = 30101;
			// resultList is static. Clear it so reports from an earlier test cannot come first in
			// the list.
			FactionFightingUtil.resultList.Clear();
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			// The static instance would otherwise point at a window from an earlier test.
			FactionFightingWindow.instance = null;
			// AreaKo is destroyed only when a result showed it.
			if (Taps.Find("AreaKo") != null) UnityEngine.Object.Destroy(Taps.Find("AreaKo"));
			servers.Dispose();
		}

		// entering the game in the waiting hall, the server pushes the duel's state and the window opens
		void Enter(string pushes = "")
		{
			// Pushes go inside the same array after the duel push, so each one passed in must
			// begin with ", ".
			servers.Reply(10100004, "[{\"id\": 80400337, \"body\": " + Duel + "}" + pushes + "]");
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100004));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Persons + "item8/nameLabel") == "Hero01"));
		}

		// The window: time left, the personal rank with the player's own place below it.
		[Fact]
		public void WaitingHallShowsTheWindowWithTheRank()
		{
			Enter();
			Assert.Equal("00:30:00", Taps.Text(Win + "countdownText"));
			Assert.Equal("1", Taps.Text(Persons + "item0/rankLabel"));
			Assert.Equal("碧瑶", Taps.Text(Persons + "item0/nameLabel"));
			Assert.Equal("逍遥阁", Taps.Text(Persons + "item0/factionLabel"));
			Assert.Equal("120", Taps.Text(Persons + "item0/scoreLabel"));
			Assert.Equal("9", Taps.Text(Win + "gameObject/rankLabel"));
			Assert.Equal("Hero01", FactionFightingUtil.fightingData.aName);
			Assert.Equal("碧瑶", FactionFightingUtil.fightingData.bName);
		}

		// Signing up disables the button; the server finds an opponent and the count-down window shows.
		[Fact]
		public void SigningUpShowsTheCountDownToTheDuel()
		{
			Enter();
			Taps.ClickText("报名", "FactionFightingWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FactionFightingCountDownWindow/content/timeLabel") == "对手已找到，5秒后开始对决"));
			Assert.False(Taps.Find(Win + "bgImage1/enterBtn").GetComponent<Button>().enable);
		}

		// Battle reports come first in the report list; the result tells win or loss and shows it.
		[Theory]
		[InlineData(1, "[ffee02]对决胜利[-]", true)]
		[InlineData(2, "[ffee02]对决失败[-]", false)]
		public void ReportsListAndTheResultShows(int result, string notice, bool won)
		{
			// Set before Enter, so the sign-up click is answered by the report and then the
			// result: 1 is a win, 2 a loss.
			servers.Reply(10100629, "[{\"id\": 50100629}, {\"id\": 80400336, \"body\": {\"2\": \"Hero01\", \"3\": \"逍遥阁\", \"5\": \"鬼厉\", \"6\": \"鬼王宗\"}}, "
				+ "{\"id\": 80400338, \"body\": {\"1\": " + result + "}}]");
			Enter();
			Taps.ClickText("报名", "FactionFightingWindow");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == notice));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "bgImage1/dragList/panel/list/item0/infoLabel") == "Hero01(逍遥阁)击败了鬼厉(鬼王宗)"));
			Assert.Equal(won, AreaUtil.isWin);
			Assert.Equal(won ? "areaWin" : "areaLose", Taps.Find("AreaKo/koImage").GetComponent<UISprite>().spriteName);
		}

		// The waiting hall hides the task bar; the side tasks added meanwhile fill their cells when it shows again.
		[Fact]
		public void TasksAddedUnderTheHiddenTaskBarShowWithIt()
		{
			GameServers.RunFrames(2);
			Enter();
			// The side task is added while the bar is hidden. Hide(false) shows it again, and one
			// frame fills the cells.
			TaskPanel.instance.showExtraTask();
			TaskAndTeamPanel.instance.Hide(false);
			GameServers.RunFrames(1);
			Assert.Equal("[支线]挂机修炼", Taps.Text("content/101/nameLabel"));
		}

		// The personal rank turns no page past the last one.
		[Fact]
		public void DragPastTheLastPageTellsSo()
		{
			Enter();
			// The list holds item0 to item8; dragging the last one asks for a page past the end.
			Player.Program.Run("drag " + Persons + "item8 0 300");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]已经是最后一页了[-]"));
		}
	}
}
