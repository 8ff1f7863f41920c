using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Task
{
	[Collection("Engine")]
	public class TrialTaskTests : IDisposable
	{
		const string Win = "chooseTaskWindow/content";
		readonly GameServers servers = new GameServers();
		int asked;

		public TrialTaskTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			MsgUtil.addEventListener("11400347", evt => asked++);
			// Every request 11400347 gets its echo, which asked counts, then the trials: 2 times
			// left and states 2, 3 and 4.
			servers.Reply(11400347, "[{\"id\": 11400347}, " + Info(2, 2, 3, 4) + "]");
			PlayerData.getInstance().data.lvl = 35;
		}

		public void Dispose()
		{
			foreach (TaskVO task in TaskControl.getInstance().acceptList.Concat(TaskControl.getInstance().acceptedList).ToList())
				TaskControl.getInstance().update(new TaskUpdateVO(task.id, TaskControl.U_DEL, 0));
			// The 不再提示 choice ticked in FinishingATrialAtOnceAsksUnlessToldNotTo must not skip the
			// question in the next test.
			NoMoreTipsWindow.tipsDic2.Clear();
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// The trials: times left today and the three trials' states.
		static string Info(int left, params int[] status)
		{
			// Trial i gets id 400100001 + i and field 3 of 10 + 5 * i: Info(2, 2, 3, 4) gives ids
			// 400100001 to 400100003 with 10, 15 and 20.
			return "{\"id\": 51400347, \"body\": {\"1\": " + left + ", \"2\": ["
				+ string.Join(", ", status.Select((s, i) => "{\"1\": " + (400100001 + i) + ", \"2\": " + s + ", \"3\": " + (10 + 5 * i) + ", \"4\": 3000, \"5\": {\"2\": 2000, \"3\": 500}}"))
				+ "]}}";
		}

		static string[] Buttons(string cell)
		{
			// Only active buttons, in hierarchy order, so the assertions check both which show and
			// their order.
			return Taps.Find(Win + "/" + cell).GetComponentsInChildren<Button>().Where(b => b.gameObject.activeInHierarchy).Select(b => b.name).ToArray();
		}

		void OpenFromHelp()
		{
			Helper.isHelper = true;
			AppFacade.getInstance().SendNotification("sTrialTaskInfo");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "/cell1/gameObject") == "击杀10只[url=route,10100,500,400,0]山贼[/url]"));
			// buttons shown by the data start a frame later
			GameServers.RunFrames(2);
		}

		// The help's trial entry opens the trial window: times left, each trial's goal, award and what can be done with it.
		[Fact]
		public void HelpOpensTheTrialsWithTheirStates()
		{
			OpenFromHelp();
			Assert.Equal("今天还可完成2次试炼", Taps.Text(Win + "/gameObject"));
			Assert.Equal(new[] { "奖励：", "3000", "2500" }, Taps.Find(Win + "/cell2").GetComponentsInChildren<UILabel>().Where(l => l.transform.parent.name == "cell2").Skip(1).Select(l => l.text).ToArray());
			Assert.Equal(new[] { "accept" }, Buttons("cell1"));
			Assert.Equal(new[] { "fastFinish", "abandon" }, Buttons("cell2"));
			Assert.Equal(new[] { "finish" }, Buttons("cell3"));
		}

		// Accepting a trial makes it a task of the bar (the server's push); the window, seeing the change, asks again.
		[Fact]
		public void AcceptingATrialAddsItsTaskAndRefreshes()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TaskAndTeamPanel(MainPanel.topLeft);
			OpenFromHelp();
			Taps.Click(Win + "/cell1/accept");
			// asked also counts the ask of opening, so the count must rise past it for the window
			// to have asked again.
			Assert.True(GameServers.RunUntil(() => Taps.Text("400100001/nameLabel") == "[试炼]剿灭山贼" && asked >= 3));
		}

		// No times left: accepting is off.
		[Fact]
		public void NoTimesLeftTurnsAcceptingOff()
		{
			OpenFromHelp();
			// This reply has no echo of 11400347, so asked does not change on this ask.
			servers.Reply(11400347, "[" + Info(0, 2, 2, 2) + "]");
			AppFacade.getInstance().SendNotification("sTrialTaskInfo");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "/gameObject") == "今天还可完成0次试炼"));
			// The button stays in the cell; only its enable flag is turned off.
			Assert.False(Taps.Find(Win + "/cell1/accept").GetComponent<Button>().enable);
		}

		// Finishing a trial at once tells its cost by level (5, 7, 10 gold) and asks first, with a box not to ask again;
		// told not to, it goes straight to the server. Either way the window then asks again.
		[Fact]
		public void FinishingATrialAtOnceAsksUnlessToldNotTo()
		{
			OpenFromHelp();
			Taps.Click(Win + "/cell2/fastFinish");
			Assert.True(GameServers.RunUntil(() => Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel") == "确定花费7元宝一键完成这个试炼吗？"));
			GameServers.RunFrames(2);
			Assert.Equal("不再提示", Taps.Text("NoMoreTipsWindow/content/mycheckbox/label"));
			Taps.Click("NoMoreTipsWindow/content/mycheckbox");
			Taps.ClickText("确定", "NoMoreTipsWindow");
			// The confirm sends the finish; the window's ask after it is what brings asked to 3.
			Assert.True(GameServers.RunUntil(() => asked == 3));

			Taps.Click(Win + "/cell2/fastFinish");
			// The second tap skips the question and goes straight on, raising asked once more.
			Assert.True(GameServers.RunUntil(() => asked == 4));
			Assert.Null(Taps.Find("NoMoreTipsWindow"));
		}

		// Finishing all trials at once tells the cost of the times left, less the trials under way or done (10 gold each),
		// and asks the server.
		[Theory]
		[InlineData("2, 2, 2", 20)]
		[InlineData("2, 3, 4", 0)]
		public void FinishingAllTellsTheCostOfTheTimesLeft(string status, int gold)
		{
			// Split on ", " turns "2, 3, 4" into { 2, 3, 4 }; two times left at 10 gold each is
			// 20, while with the trials in states 3 and 4 the cost falls to 0.
			servers.Reply(11400347, "[{\"id\": 11400347}, " + Info(2, status.Split(", ").Select(int.Parse).ToArray()) + "]");
			OpenFromHelp();
			Taps.ClickText("一键完成高级试炼", Win);
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "您确定花费" + gold + "元宝\n一键完成高级试炼吗？"));
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			// The ask of opening plus the one after finishing all.
			Assert.True(GameServers.RunUntil(() => asked == 2));
		}
	}
}
