using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Task
{
	[Collection("Engine")]
	public class HunterTests : IDisposable
	{
		const string Panel = "hunterPanel/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public HunterTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up
			AppFacade.getInstance().RegisterProxy(new ActivityProxy());
			AppFacade.getInstance().RegisterProxy(new HunterProxy());
			PlayerData.getInstance().data.lvl = 35;
			// Matches the name in the score and tool rows.
			PlayerData.getInstance().data.nickname = "Hero01";
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			// the hunt is joined from the activity window
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("activity/content/dragList/panel/list/100000047/nameLabel") == "猎魔"));
			Taps.Click("activity/content/dragList/panel/list/100000047");
			Assert.True(GameServers.RunUntil(() => Taps.Text("activity/content/mybutton/label") == "参加"));
			// The join button is found by its label.
			Taps.ClickText("参加", "activity/content");
			Assert.True(GameServers.RunUntil(() => Taps.Find("Hunter/content/enter") != null));
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static string[] Rows()
		{
			// The active labels, in hierarchy order, read as rows.
			return Taps.Find("hunterPanel/dragList").GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}

		// Entering the hunting ground closes the window; the hunt panel shows the time left, the score list and
		// the player's score, the tools list with the player's count, and the tools not handed back, which walk there.
		[Fact]
		public void EnteringShowsTheHuntPanelWithItsLists()
		{
			Taps.Click("Hunter/content/enter");
			Assert.True(GameServers.RunUntil(() => Taps.Find("hunterPanel/lblSelfText") != null && Taps.Find("Hunter") == null));
			GameServers.RunFrames(2);
			// Pairs of name and score, in list order.
			Assert.Equal(new[] { "Hero01", "120", "剑客", "80" }, Rows());
			Assert.Equal("120", Taps.Text("hunterPanel/lblSelfText"));
			Assert.Equal("Hero01", Taps.Text("hunterPanel/lblNickName"));
			// Only the prefix is checked, since the seconds keep running.
			Assert.True(GameServers.RunUntil(() => Taps.Text("hunterPanel/lblLeftTime").StartsWith("活动剩余时间:00:29:")));

			Taps.Click("hunterPanel/btnTool");
			GameServers.RunFrames(2);
			Assert.Equal(new[] { "Hero01", "3" }, Rows());
			Assert.Equal("3", Taps.Text("hunterPanel/lblSelfText"));

			Taps.Click("hunterPanel/btnBackTool");
			GameServers.RunFrames(2);
			Assert.Equal(new[] { "宝箱", "1" }, Rows());
			Assert.Null(Taps.Find("hunterPanel/lblSelfText"));
			Taps.Click(Panel + "item0");
			// Tapping a tool not handed back walks the player to its point.
			Assert.Equal(new Vector2(400, 300), GlobalVar.player.targetPoint);
		}

		// Refused entry (an error code) keeps the window and shows no hunt panel.
		[Fact]
		public void RefusedEntryKeepsTheWindow()
		{
			servers.Reply(10403001, "[{\"id\": 50403001, \"error\": 4}]");
			Taps.Click("Hunter/content/enter");
			// The result is ignored. The 1 s wait only gives the hunt panel the chance to appear.
			GameServers.RunUntil(() => Taps.Find("hunterPanel") != null, 1000);
			Assert.Null(Taps.Find("hunterPanel"));
			Assert.NotNull(Taps.Find("Hunter/content/enter"));
		}

		// The awards button lists the hunt's awards of the config; tapping one shows its detail.
		[Fact]
		public void AwardsListTheConfigsItems()
		{
			Taps.Click("Hunter/content/award");
			Assert.True(GameServers.RunUntil(() => Taps.Find("HunterAward/content/dragList/panel/list/item2") != null));
			GameServers.RunFrames(2);
			Assert.Equal(new[] { "110010001", "110010002", "110020001" },
				Taps.Find("HunterAward/content/dragList").GetComponentsInChildren<UIAtlasSimpleBg>().Where(s => s.name == "icon").Select(s => s.spriteName).ToArray());
			Assert.Equal("猎魔奖励", Taps.Text("HunterAward/content/gameObject"));
			Taps.Click("HunterAward/content/dragList/panel/list/item0");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/NormalItem") != null));
			Assert.Equal("110010001", ItemDetailUtil.vo.id);
		}
	}
}
