using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 巅峰战场 from the activity window: entering (10401301) puts its panel on the HUD with the floor, kills and exploits
	// (10401302); its button opens the ranking (10401303); pushes count down to the next floor (80401302).
	[Collection("Engine")]
	public class TopWarTests : IDisposable
	{
		const string Act = "activity/content/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public TopWarTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new ActivityProxy());
			AppFacade.getInstance().RegisterProxy(new TopWarProxy());
			PlayerData.getInstance().data.lvl = 35;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);	// the HUD's activity icons hear the list too
			// The list's only activity is 100000030, and its id is the cell name tapped under Act.
			servers.Reply(10401001, "[{\"id\": 50401001, \"body\": {\"1\": [{\"1\": 100000030, \"2\": 2, \"3\": 0, \"4\": 1800}]}}]");
		}

		public void Dispose()
		{
			// The panel sits on the HUD rather than in the activity window, so it is closed here.
			TopWarPanel.close();
			servers.Dispose();
		}

		[Fact]
		public void EnteringShowsThePanelAndItsRanking()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Act + "100000030/nameLabel") == "巅峰战场"));
			Taps.Click(Act + "100000030");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activity/content/mybutton/label") == "参加"));
			Taps.ClickText("参加", "activity/content");
			Assert.True(GameServers.RunUntil(() => Taps.Text("TopWarPanel/lblInfo") == "第3层  击杀：12  功勋：450"));

			// Sending 19900001 only draws this reply: the push 80401302 with 5, which reads as
			// "5秒后进入下一层".
			servers.Reply(19900001, "[{\"id\": 80401302, \"body\": {\"1\": 5}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Text("TopWarPanel/lblTip") == "5秒后进入下一层"));

			Taps.Click("TopWarPanel/btnRank");
			Assert.True(GameServers.RunUntil(() => Taps.Text("TopWarRank/content/myRank") == "我的排名：2"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("dragList/panel/list/item0/nameLabel") == "云天河"));
			Assert.Equal("[00ff00]林月如", Taps.Text("dragList/panel/list/item1/nameLabel"));	// the player's own row
			Assert.Equal("[00ff00]3", Taps.Text("dragList/panel/list/item1/currentFloor"));
		}
	}
}
