using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Task
{
	[Collection("Engine")]
	public class LoopTaskTests : IDisposable
	{
		const string Win = "loopTaskWindow/content";
		readonly GameServers servers = new GameServers();
		/// <summary>
		/// Counts of the requests heard through the echoes at the head of their replies.
		/// </summary>
		int asked, accepted, delivered;

		public LoopTaskTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			// the stand-in echoes the requests before answering, so the test hears what went out
			servers.Reply(11400344, "[{\"id\": 11400344}, " + Info(3, 2, 3) + "]");
			// The accept reply holds only the echo.
			servers.Reply(11400341, "[{\"id\": 11400341}]");
			MsgUtil.addEventListener("11400344", evt => asked++);
			MsgUtil.addEventListener("11400341", evt => accepted++);
			MsgUtil.addEventListener("11400342", evt => delivered++);
			PlayerData.getInstance().data.lvl = 32;
			// Not a VIP unless a test sets otherwise.
			PlayerData.getInstance().data.vipType = 0;
		}

		public void Dispose()
		{
			// Deletes the loop task from TaskControl, so a task one test added does not carry into
			// the next.
			TaskControl.getInstance().update(new TaskUpdateVO(300100001, TaskControl.U_DEL, 0));
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		// The loop task's info: its index (0: none), state, stars; 10 in all, 30 gold to finish all at once.
		static string Info(int index, int status, int star)
		{
			// Every other field is fixed. The 12000 and 5000 come back as labels of the window,
			// and field 7 holds one award item.
			return "{\"id\": 51400344, \"body\": {\"1\": " + index + ", \"2\": 10, \"3\": {\"1\": 300100001, \"2\": " + status + ", \"3\": " + star
				+ "}, \"4\": {\"1\": 30}, \"5\": 12000, \"6\": {\"2\": 5000}, \"7\": [{\"1\": 110010001, \"3\": 2, \"4\": 1}]}}";
		}

		static string[] Texts()
		{
			return Taps.Find(Win).GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}

		static Button ButtonOf(string text)
		{
			// First throws when no active button shows the text.
			return Taps.Find(Win).GetComponentsInChildren<Button>().First(b => b.gameObject.activeInHierarchy && b.getText() == text);
		}

		void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("loopTaskWindow"));
			// The loop label shows once the reply has reached the window.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win) != null && Texts().Contains("第3环")));
			// buttons shown by the data start a frame later
			GameServers.RunFrames(2);
		}

		// The help's loop task entry has its NPC ask first; taking it opens the loop task window with the server's loop.
		[Fact]
		public void HelpAsksThroughTheNpcAndTakingItShowsTheLoop()
		{
			// Preselects the help tab and its loop task entry before the window opens.
			SettingWindow.tabIndex = 1;
			Helper.initIndex = 1;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			GameServers.RunFrames(5);
			Taps.Click("SettingWindow/content/gameObject/2");
			GameServers.RunFrames(3);
			Taps.Click("item3/goBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("LoopTaskConfirmPanel/Yes") != null));
			Assert.Equal("少侠，环任务每天可得大量经验与铜钱，要接下吗？", Taps.Text("npcTalk/TalkContent/gameObject"));
			Assert.Equal("环任务使者", Taps.Text("npcTalk/gameObject"));

			Taps.Click("LoopTaskConfirmPanel/Yes");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win) != null && Texts().Contains("第3环")));
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("npcTalk"));
			// Except leaves nothing only when every listed text is shown, in any order, among
			// others.
			Assert.Empty(new[] { "进度：2/10", "击杀[url=route,10100,300,240,0]青云城郊外[/url]的野狼", "12000", "5000", "[6c005a]一键完成需[5a4646]30元宝[-][-]", "接受任务" }.Except(Texts()));
		}

		// Turning the NPC down, or being under level 32, opens no loop task window.
		[Theory]
		[InlineData(32, "No")]
		[InlineData(31, "Yes")]
		public void TurningDownOrUnderLevelOpensNothing(int lvl, string answer)
		{
			PlayerData.getInstance().data.lvl = lvl;
			Helper.isHelper = true;
			AppFacade.getInstance().SendNotification("sLoopTaskState");
			Assert.True(GameServers.RunUntil(() => Taps.Find("LoopTaskConfirmPanel/" + answer) != null));
			Taps.Click("LoopTaskConfirmPanel/" + answer);
			// Nothing should open, so a fixed number of frames is run before checking.
			GameServers.RunFrames(10);
			Assert.Null(Taps.Find("LoopTaskConfirmPanel"));
			Assert.Null(Taps.Find(Win));
		}

		// A task not yet taken is taken with "accept", which closes the window; one under way cannot be.
		[Fact]
		public void AcceptTakesAnOpenTaskAndCloses()
		{
			Open();
			Taps.Click(ButtonOf("接受任务").gameObject);
			Assert.True(GameServers.RunUntil(() => accepted == 1 && Taps.Find(Win) == null));

			// No echo in this reply, so the second opening does not count in asked.
			servers.Reply(11400344, "[" + Info(3, 3, 3) + "]");
			Open();
			Assert.False(ButtonOf("进行中").enable);
		}

		// A done task offers its award (doubled on request); the award taken, the window asks for the next loop.
		[Fact]
		public void ADoneTaskHandsInForADoubleAwardAndAsksForTheNext()
		{
			servers.Reply(11400344, "[{\"id\": 11400344}, " + Info(3, 4, 3) + "]");
			servers.Reply(11400342, "[{\"id\": 11400342}, {\"id\": 51400342}]");
			Open();
			Assert.Contains("任务已完成，请领取奖励", Texts());
			Taps.Click(ButtonOf("双倍领取").gameObject);
			// The hand-in is heard first, then the second request for the loop.
			Assert.True(GameServers.RunUntil(() => delivered == 1 && asked == 2));
		}

		// No loop task (index 0) closes the window.
		[Fact]
		public void NoLoopTaskClosesTheWindow()
		{
			servers.Reply(11400344, "[{\"id\": 11400344}, " + Info(0, 2, 3) + "]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("loopTaskWindow"));
			// The request counts as heard, then frames let the window react to index 0.
			Assert.True(GameServers.RunUntil(() => asked == 1));
			GameServers.RunFrames(5);
			Assert.Null(Taps.Find(Win));
		}

		// Stars refresh until five; the refresh answered, the window asks again.
		[Theory]
		[InlineData(4, true)]
		[InlineData(5, false)]
		public void StarsRefreshUpToFive(int star, bool refreshes)
		{
			servers.Reply(11400344, "[{\"id\": 11400344}, " + Info(3, 2, star) + "]");
			Open();
			Button refresh = ButtonOf("刷星");
			Assert.Equal(refreshes, refresh.enable);
			// Tapped even when disabled, to show that no request goes out.
			Taps.Click(refresh.gameObject);
			// A 1 s wait; the request must be heard exactly when the button was enabled.
			Assert.True(refreshes == GameServers.RunUntil(() => asked == 2, 1000));
		}

		// Finishing the rest at once is for VIPs: it asks to confirm the cost, then the server finishes them.
		[Theory]
		[InlineData(0, false)]
		[InlineData(103, true)]
		public void FinishingAllAtOnceIsForVips(int vipType, bool asks)
		{
			PlayerData.getInstance().data.vipType = vipType;
			Open();
			Taps.Click(Win + "/btn_yellow_default/gameObject");
			GameServers.RunFrames(5);
			Assert.Equal(asks, Taps.Find("myAlert") != null);
			if (!asks) return;
			Assert.Equal("确定花费30元宝一键完成剩余的环任务吗？", Taps.Text("myAlert/content/desLabel"));
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => asked == 2));
		}

		// A change of the loop task (a task update) reaches the open window, which asks for the loop again.
		[Fact]
		public void AChangeOfTheLoopTaskRefreshesTheOpenWindow()
		{
			Open();
			servers.Reply(11400344, "[{\"id\": 11400344}, " + Info(3, 3, 3) + "]");
			// The update reaches the open window, which asks again and gets the state-3 reply set
			// just above.
			TaskControl.getInstance().update(new TaskUpdateVO(300100001, TaskControl.U_ADD, 3));
			Assert.True(GameServers.RunUntil(() => Texts().Contains("进行中")));
		}
	}
}
