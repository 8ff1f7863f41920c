/*
 * Drives the activity window end to end against scripted server replies, with a fresh connection
 * for each test. The constructor re-registers ActivityProxy, sets the player level and scripts
 * request 10401002 to be echoed back. Because of that echo, joined becomes true only when the join
 * request is actually sent. Each test opens the window, selects activity 100000001 and checks what
 * is shown or what was sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class ActivityWindowTests : IDisposable
	{
		const string List = "activity/content/dragList/panel/list/";
		readonly GameServers servers = new GameServers();
		bool joined;

		public ActivityWindowTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new ActivityProxy());
			PlayerData.getInstance().data.lvl = 35;
			// joining has no answer of its own: the stand-in echoes the request, so the test hears it went out
			servers.Reply(10401002, "[{\"id\": 10401002}]");
			MsgUtil.addEventListener("10401002", evt => joined = true);
		}

		public void Dispose() { servers.Dispose(); }

		static void OpenAndSelectWorldBoss()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "100000001/nameLabel") == "世界Boss"));
			Taps.Click(List + "100000001");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activity/content/mybutton/label") == "参加"));
		}

		[Fact]
		public void ListShowsActivitiesByStateAndJoiningOneAsksTheServer()
		{
			OpenAndSelectWorldBoss();
			Assert.Equal("activity_state2", Taps.Find(List + "100000001/state").GetComponent<UISprite>().spriteName);
			Assert.Equal("回城", Taps.Text(List + "100000040/nameLabel"));
			Assert.True(Taps.Find(List + "100000001/lightBg").activeSelf);
			Assert.Equal("每天12:00、20:00开启", Taps.Text("activity/content/container/content/infoText"));
			Assert.Equal("世界Boss降临主城郊外，击败它可获得丰厚奖励。", Taps.Text("activity/content/container/content/detailText"));

			Taps.ClickText("参加", "activity/content");
			Assert.True(GameServers.RunUntil(() => joined));
		}

		[Fact]
		public void ASecondAwardGroupIsLaidOutBelowTheFirst()
		{
			// The test changes the shared config in place, so the finally block must remove the
			// added entries or later tests would see two award groups.
			var config = (Dictionary<string, object>)ActivityConfig.getConfig()["100000001"];
			var awards = (List<object>)config["award_list"];
			var descs = (List<object>)config["award_Desc"];
			awards.Add(awards[0]);
			descs.Add("排名前十额外获得");
			try
			{
				OpenAndSelectWorldBoss();
				UILabel[] labels = Taps.Find("activity/content/container/content").GetComponentsInChildren<UILabel>().Where(l => l.name == "awardLabel").ToArray();
				Assert.Equal(new[] { "参与即可获得", "排名前十额外获得" }, labels.Select(l => l.text));
				// The second label has to sit below the first label's bottom edge (its y minus its
				// height), so the two award groups do not overlap.
				Assert.True(labels[1].transform.localPosition.y < labels[0].transform.localPosition.y - labels[0].height);
			}
			finally
			{
				awards.RemoveAt(1);
				descs.RemoveAt(1);
			}
		}

		[Fact]
		public void JoiningAnActivityNotRunningAlertsAndSendsNothing()
		{
			// The reply to request 10401001 reports activity 100000001 with state 3, which the
			// window treats as not running.
			servers.Reply(10401001, "[{\"id\": 50401001, \"body\": {\"1\": [{\"1\": 100000001, \"2\": 3}]}}]");
			OpenAndSelectWorldBoss();
			Taps.ClickText("参加", "activity/content");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]活动未在进行中[-]"));
			// The extra frames give an echoed join reply, had one been sent, time to be dispatched
			// before joined is checked.
			GameServers.RunFrames(20);
			Assert.False(joined);
		}
	}
}
