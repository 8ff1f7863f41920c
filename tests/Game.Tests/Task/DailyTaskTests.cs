using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Task
{
	[Collection("Engine")]
	public class DailyTaskTests : IDisposable
	{
		const string List = "DailyTaskWindow/content/list/";
		readonly GameServers servers = new GameServers();
		/// <summary>
		/// Counts the progress requests, heard through the echo at the head of their reply.
		/// </summary>
		int asked;

		public DailyTaskTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new DailyTaskProxy());
			// The reply's first message echoes the request id, which the listener counts; the
			// second lists three tasks.
			servers.Reply(11400352, "[{\"id\": 11400352}, {\"id\": 51400352, \"body\": {\"1\": [{\"1\": 1001, \"2\": 20, \"3\": 20, \"4\": 1}, {\"1\": 1002, \"3\": 1}, {\"1\": 1003, \"2\": 1, \"3\": 1, \"4\": 2}]}}]");
			// Added after the servers' reset, so the next reset removes it.
			MsgUtil.addEventListener("11400352", evt => asked++);
			PlayerData.getInstance().data.lvl = 10;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			Taps.Click("funcIconPanel/dailyTask");
			// 1001's progress shows once the reply has reached the window.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "1001/progress") == "20/20"));
			// buttons shown by the data start a frame later
			GameServers.RunFrames(2);
		}

		public void Dispose()
		{
			// Windows the test left open are closed before the engine is reset.
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static Button Reward(string id)
		{
			return Taps.Find(List + id + "/btnReward").GetComponent<Button>();
		}

		// The HUD's daily task icon opens the first kind's tasks of the config with the server's progress;
		// a done task's award is taken, and the window asks for the progress again.
		[Fact]
		public void DailyTasksShowTheirProgressAndADoneOnesAwardIsTaken()
		{
			Assert.Equal("除魔卫道", Taps.Text(List + "1001/title"));
			Assert.Equal("击杀野外怪物20只", Taps.Text(List + "1001/des"));
			Assert.Equal("强化石×2", Taps.Text(List + "1001/reward"));
			Assert.True(Reward("1001").enable);
			Assert.Equal("0/1", Taps.Text(List + "1002/progress"));
			Assert.False(Reward("1002").enable);
			// Task 1003 belongs to another kind, so the first tab does not list it.
			Assert.Null(Taps.Find(List + "1003"));

			servers.Reply(11400353, "[{\"id\": 51400353}]");
			Taps.Click(List + "1001/btnReward");
			// Two requests: one at opening, one after the award.
			Assert.True(GameServers.RunUntil(() => asked == 2));
		}

		// Another kind's tab lists its tasks: an award already taken is not offered again.
		[Fact]
		public void AnotherKindListsItsTasks()
		{
			Taps.Click("DailyTaskWindow/content/ButtonList/content/102");
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "1003") != null && Taps.Find(List + "1001") == null));
			GameServers.RunFrames(2);
			Assert.Equal("已领取", Taps.Text(List + "1003/btnReward/label"));
			Assert.False(Reward("1003").enable);
		}

		// A refused award (an error code) leaves the window as it was.
		[Fact]
		public void ARefusedAwardAsksNothingMore()
		{
			servers.Reply(11400353, "[{\"id\": 51400353, \"error\": 2}]");
			Taps.Click(List + "1001/btnReward");
			// The result is ignored. The 1 s wait only gives a second request the chance to go
			// out.
			GameServers.RunUntil(() => asked == 2, 1000);
			Assert.Equal(1, asked);
			Assert.True(Reward("1001").enable);
		}
	}
}
