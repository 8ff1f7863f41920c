using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class TaskPanelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public TaskPanelTests()
		{
			// Level 32 is set before the panels are built, so the level-up to 33 in a test is what
			// brings the tasks.
			PlayerData.getInstance().data.lvl = 32;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			GameServers.RunFrames(3);
		}

		public void Dispose()
		{
			// TaskControl outlives the test, so tasks 101 and 102 are deleted, or the next test
			// would start with them.
			foreach (int id in new[] { 101, 102 })
				TaskControl.getInstance().update(new TaskUpdateVO(id, TaskControl.U_DEL, 0));
			servers.Dispose();
		}

		static string[] Names()
		{
			// Only active name labels count, so a hidden list gives an empty array.
			return Taps.Find("taskAndTeam").GetComponentsInChildren<UILabel>().Where(l => l.name == "nameLabel" && l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}

		// A tab is tapped on its background sprite.
		static void Tab(string text)
		{
			// First throws if no active label has the text. The tab takes the tap on its
			// background sprite, a sibling of its label.
			UILabel label = Taps.Find("taskAndTeam").GetComponentsInChildren<UILabel>().First(l => l.text == text && l.gameObject.activeInHierarchy);
			Taps.Click(label.transform.parent.Find("task_btn_off").gameObject);
		}

		// Reaching level 33 gives the two side tasks; the task bar lists them by their names in the task config.
		[Fact]
		public void LevelUpTasksAppearInTheTaskBarByName()
		{
			Assert.Empty(Names());
			PlayerData.getInstance().data.lvl = 33;
			// lvlUp reads the level set on the line before.
			TopRightPanel.instance.lvlUp();
			GameServers.RunFrames(10);
			Assert.Equal(new[] { "[支线]挂机修炼", "[支线]参加活动" }, Names());
			Assert.Equal("挂机[url=route,10100,2400,3200,0]青云城郊外[/url] (0/1)", Taps.Text("101/traceLabel"));
		}

		// The team tab hides the task list; the task tab brings it back; a finished task leaves the list.
		[Fact]
		public void TabsSwitchTheListAndFinishedTasksLeaveIt()
		{
			// The list needs both tasks here: the tab switch below expects two names back.
			TaskPanel.instance.showExtraTask();
			GameServers.RunFrames(10);
			Tab("队伍");
			Assert.Empty(Names());
			Tab("任务");
			Assert.Equal(2, Names().Length);

			// Deleting task 101 leaves only task 102.
			TaskControl.getInstance().update(new TaskUpdateVO(101, TaskControl.U_DEL, 0));
			GameServers.RunFrames(10);
			Assert.Equal(new[] { "[支线]参加活动" }, Names());
		}
	}
}
