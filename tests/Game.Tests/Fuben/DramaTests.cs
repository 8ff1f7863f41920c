using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class DramaTests : IDisposable
	{
		readonly GameServers servers = new GameServers();
		/// <summary>
		/// Counts the echoes of 10400914, one for each drama step sent.
		/// </summary>
		int steps;

		public DramaTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.career = 1;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			// GameWorld makes the player whose targetPoint the drama sets.
			new GameObject("GameWorld").AddComponent<GameWorld>();
			// a drama step has no answer of its own: the stand-in echoes the request, so the test hears it went out
			servers.Reply(10400914, "[{\"id\": 10400914}]");
			MsgUtil.addEventListener("10400914", evt => steps++);
		}

		public void Dispose()
		{
			// These statics outlive a test, so they are reset here, or the next drama test would
			// find them set.
			DramaExeFuben2.instance = null;
			DramaExeFuben3.instance = null;
			FuBenUtil.chapter = 0;
			GlobalVar.isDramaing = false;
			servers.Dispose();
		}

		// The drama task's dungeon (its fuben_id in the task config), entered from the task bar: it walks the player to the
		// first talk (newbie.json 5), whose lines go on by tap, and tells the server the first step; the server's next wave sends
		// the player on to the second talk (6) and tells it the second step.
		[Fact]
		public void DramaDungeonWalksToItsTalksWaveByWave()
		{
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			// The task-list reply puts task 100100050 on the bar, where the test clicks it.
			servers.Reply(11400340, "[{\"id\": 51400340, \"body\": {\"1\": [{\"1\": 100100050, \"2\": 3}]}}]");
			Assert.True(GameServers.RunUntil(() => Taps.Find("content/100100050") != null));
			Taps.Click("content/100100050");
			Assert.True(GameServers.RunUntil(() => DramaExeFuben2.instance != null && steps == 1));
			Assert.Equal(new Vector2(1285, 2235), GlobalVar.player.targetPoint);
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == "山谷里妖物出没，少侠一路多加小心。"));
			Assert.Equal("村长", Taps.Text("npcTalk/gameObject"));
			Taps.Click("npcTalkPanel");
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == "村长放心，我这就去把它们清理干净。"));
			Taps.Click("npcTalkPanel");
			// The talk must be closed and the drama flag cleared before the next wave is pushed.
			Assert.True(GameServers.RunUntil(() => Taps.Find("npcTalk") == null && !GlobalVar.isDramaing));
			servers.Reply(10400903, "[{\"id\": 80400914, \"body\": {\"1\": 1}}]");
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
			// At least two, since later steps may follow.
			Assert.True(GameServers.RunUntil(() => steps >= 2));
			Assert.Equal(new Vector2(970, 1515), GlobalVar.player.targetPoint);
			Assert.Contains(DataUtils.getMainUIGo.GetComponentsInChildren<UILabel>(), l => l.text == "击败前方的敌人");
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == "前方有妖物拦路，先击败它们！"));
		}
	

		// Clearing the first zhanyao level plays the weapon drama in place of the result; its skip button ends it.
		[Fact]
		public void FirstZhanyaoLevelPlaysTheWeaponDramaWhichCanBeSkipped()
		{
			PlayerData.getInstance().data.sceneId = 20301;
			// Scene 20301 with chapter 1 is the first zhanyao level, which the drama replaces the
			// result for.
			FuBenUtil.chapter = 1;
			servers.Reply(10400903, "[{\"id\": 80400906, \"body\": {\"1\": 3, \"2\": 60}}]");
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
			Assert.True(GameServers.RunUntil(() => Taps.Find("over") != null));
			// Movement is locked while the drama plays, until its skip.
			Assert.False(DramaControl.getInstance().canMove);
			Assert.Null(Taps.Find("FuBenOverPopup"));
			// Give the skip button two frames before it is clicked.
			GameServers.RunFrames(2);
			Taps.Click("over");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("over"));
			Assert.True(DramaControl.getInstance().canMove);
		}
	

		// The second drama dungeon opens with its talk; when the server ends it, the drama leaves the dungeon by itself.
		[Fact]
		public void SecondDramaDungeonTalksAndLeavesWhenOver()
		{
			TaskControl.getInstance().acceptedList.Add(new TaskVO(100100059, 3));
			servers.Reply(10400913, "[{\"id\": 80400901, \"body\": {\"1\": 60400}}]");
			AppFacade.getInstance().SendNotification("sDramaFubenStart", 60400);
			// Both instances and the dramaID "11" show that the second dungeon's talk has opened.
			Assert.True(GameServers.RunUntil(() => DramaExeFuben3.instance != null && DramaPopup.instance != null && DramaPopup.instance.dramaID == "11"));
			servers.Reply(10400903, "[{\"id\": 80400906, \"body\": {\"1\": 3}}]");
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 10100));
			// Leaving the dungeon clears the instance.
			Assert.Null(DramaExeFuben3.instance);
		}
	}
}
