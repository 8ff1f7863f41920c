/*
 * Sets up a dungeon scene with the main panel and its top-right and task/team panels.
 * fubenExitState then builds the pauseAndExit group. State 1 shows a start button over a mask;
 * state 2 shows a pause button without one. The exit test checks the confirmation alert's text and
 * that confirming clears TaskAndTeamPanel.is_fuben.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class PauseAndExitTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public PauseAndExitTests()
		{
			PlayerData.getInstance().data.sceneId = 20101;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			GameServers.RunFrames(2);
		}

		public void Dispose() { servers.Dispose(); }

		// In a dungeon the top right shows the pause/start and exit buttons; a paused dungeon shows "开始" over a mask.
		[Theory]
		[InlineData(1, "开始", true)]
		[InlineData(2, "暂停", false)]
		public void DungeonShowsTheButtonsOfItsState(int state, string shown, bool masked)
		{
			// The group must be absent until fubenExitState builds it.
			Assert.Null(Taps.Find("topRightPanel/pauseAndExit"));
			TopRightPanel.instance.fubenExitState(new FubenTypeVo { fubenExitState = state });
			GameServers.RunFrames(2);
			Assert.Equal("退出", Taps.Text("pauseAndExit/btnExit/gameObject"));
			// The state picks the button: btnStart for 1, btnPause otherwise.
			Assert.Equal(shown, Taps.Text("pauseAndExit/" + (state == 1 ? "btnStart" : "btnPause") + "/gameObject"));
			Assert.Equal(masked, Taps.Find("pauseAndExit/bg") != null);
		}

		// The exit button asks first; confirming leaves the dungeon state of the task bar.
		[Fact]
		public void ExitAsksBeforeLeaving()
		{
			TopRightPanel.instance.fubenExitState(new FubenTypeVo { fubenExitState = 2 });
			GameServers.RunFrames(2);
			TaskAndTeamPanel.instance.ActivityHide(false);
			Taps.Click("pauseAndExit/btnExit");
			GameServers.RunFrames(3);
			Assert.Equal("确定要退出当前副本吗？", Taps.Text("myAlert/content/desLabel"));
			Assert.Equal("退出副本", Taps.Text("myAlert/content/Titlelabel"));

			Taps.ClickText("确定", "myAlert");
			GameServers.RunFrames(2);
			// Confirming the alert is what clears the dungeon flag.
			Assert.False(TaskAndTeamPanel.is_fuben);
			Assert.Null(Taps.Find("myAlert"));
		}
	}
}
