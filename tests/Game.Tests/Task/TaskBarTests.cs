using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Task
{
	/// <summary>
	/// Classes in this collection share the engine's singletons (facade, player data, task
	/// control), so xUnit runs them one at a time.
	/// </summary>
	[Collection("Engine")]
	public class TaskBarTests : IDisposable
	{
		readonly GameServers servers = new GameServers();
		int delivered;

		public TaskBarTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			// Counts each message with id 11400342, the first of the scripted reply below, so it
			// counts hand-ins sent.
			MsgUtil.addEventListener("11400342", evt => delivered++);
			// Every request 11400342 gets these three messages in this order;
			// ARefusedHandInKeepsTheTask replaces them with an error reply.
			servers.Reply(11400342, "[{\"id\": 11400342}, {\"id\": 51400342}, {\"id\": 81400340, \"body\": {\"1\": 2, \"2\": {\"1\": 100100010}}}]");
			PlayerData.getInstance().data.lvl = 32;
			GlobalVar.player.setTitlePoint(280, 230);
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TaskAndTeamPanel(MainPanel.topLeft);
			// Each test starts only once the bar shows the main task, so the list of the server
			// has arrived.
			Assert.True(GameServers.RunUntil(() => Names().Contains("[主线]拜见村长")));
		}

		public void Dispose()
		{
			// Tasks left in the singleton would show in the next test's bar; the ToList snapshot
			// lets update remove from the lists while they are walked.
			foreach (TaskVO task in TaskControl.getInstance().acceptList.Concat(TaskControl.getInstance().acceptedList).ToList())
				TaskControl.getInstance().update(new TaskUpdateVO(task.id, TaskControl.U_DEL, 0));
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static string[] Names()
		{
			// Only labels active in the hierarchy count, so hidden rows do not appear in the
			// names.
			return Taps.Find("taskAndTeam").GetComponentsInChildren<UILabel>().Where(l => l.name == "nameLabel" && l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}

		// Taps the talk until the condition holds.
		static bool TalkUntil(Func<bool> condition)
		{
			return GameServers.RunUntil(() =>
			{
				// The talk panel may not be open yet on a round; it is tapped only when present.
				if (Taps.Find("npcTalkPanel") != null) Taps.Click("npcTalkPanel");
				GameServers.RunFrames(10);
				return condition();
			});
		}

		// The task list of the server fills the bar; a main task ready to hand in walks to its NPC, who talks,
		// shows the award of the task config and takes the task: the award flies off and the task leaves the bar.
		[Fact]
		public void HandingInATaskWalksToItsNpcWhoTalksAndTakesIt()
		{
			Assert.Equal(new[] { "[主线]拜见村长", "[日常]环任务" }, Names());
			Taps.Click("content/100100010");
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == "少侠辛苦了，这是给你的奖励。"));
			Assert.Equal(801010006, NpcTalkConfig.selectNpcId);

			Assert.True(TalkUntil(() => Taps.Find("npcTalk/award") != null));
			Assert.Equal(new[] { "110010001", "207000002", "207000006" }, Taps.Find("npcTalk/award").GetComponentsInChildren<UIAtlasSimpleBg>().Select(s => s.spriteName).ToArray());
			// Exactly one hand-in: talking further must not send it again.
			Assert.True(TalkUntil(() => delivered == 1));
			Assert.True(GameServers.RunUntil(() => Taps.Find("GiftsPanel") != null && Taps.Find("npcTalk") == null));
			Assert.Equal(new[] { "[日常]环任务" }, Names());
		}

		// With the main line done and a daily task left, the bar offers what else to do; its daily button opens the
		// daily tasks, its city button says so when the player is in the main city already.
		[Fact]
		public void WhenTheMainLineIsDoneTheTipOffersOtherThingsToDo()
		{
			PlayerData.getInstance().data.sceneId = 10100;
			AppFacade.getInstance().RegisterProxy(new DailyTaskProxy());
			// the HUD opens the daily tasks from level 10 on
			MainWinUtil.OpenFunction("DailyTaskWindow", true);
			// Hands the main task in without the walk and talk, leaving only the daily task.
			AppFacade.getInstance().SendNotification("sDeliverTask", 100100010);
			Assert.True(GameServers.RunUntil(() => Taps.Find("AllTaskDone/content/funBtn") != null));
			Taps.Click("AllTaskDone/content/cityBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]你已经在主城了[-]"));
			Taps.Click("AllTaskDone/content/funBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("DailyTaskWindow/content/list") != null));
			Assert.Null(Taps.Find("AllTaskDone"));
		}

		// The NPC refusing the task (an error code) leaves it in the bar and flies no award.
		[Fact]
		public void ARefusedHandInKeepsTheTask()
		{
			servers.Reply(11400342, "[{\"id\": 11400342}, {\"id\": 51400342, \"error\": 3}]");
			Taps.Click("content/100100010");
			Assert.True(TalkUntil(() => delivered == 1));
			// Gives a late award window time to show before its absence is asserted.
			GameServers.RunFrames(30);
			Assert.Null(Taps.Find("GiftsPanel"));
			Assert.Contains("[主线]拜见村长", Names());
		}
	}
}
