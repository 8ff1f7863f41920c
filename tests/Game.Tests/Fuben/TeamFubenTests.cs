using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class TeamFubenTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public TeamFubenTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			AppFacade.getInstance().RegisterProxy(new FuBenTeamProxy());
			RoleData role = PlayerData.getInstance().data;
			role.roleId = 100001;
			role.nickname = "Hero01";
			role.lvl = 35;
			role.sceneId = 10100;
			role.teamVo = new TeamVo();
			// The ZhenMo icon lives on the top right panel, so the main panel and its top right
			// are built before each test.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		/// <summary>
		/// Member i sits in child i + 3 of the content; this returns null until that child exists.
		/// </summary>
		static string Cell(int i, string part)
		{
			GameObject content = Taps.Find("fuBenTeam/content");
			Transform label = content == null || content.transform.childCount <= i + 3 ? null : content.transform.GetChild(i + 3).Find(part);
			return label == null ? null : label.GetComponent<UILabel>().text;
		}

		/// <summary>
		/// This opens the team window on the servers' own team and waits two frames before any
		/// click.
		/// </summary>
		static void OpenTeam()
		{
			Taps.Click("activityIconPanel/ZhenMo");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MagicTower/content/btnTeam/label") == "组队挑战"));
			Taps.Click("MagicTower/content/btnTeam");
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "青云子"));
			GameServers.RunFrames(2);
		}

		// The top right's ZhenMo icon opens the magic tower; its team challenge opens the team window on the team the server gives.
		[Fact]
		public void MagicTowerOpensTheTeamWindowWithTheServersTeam()
		{
			Taps.Click("activityIconPanel/ZhenMo");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MagicTower/content/btnTeam/label") == "组队挑战"));
			Assert.Equal("镇魔塔·人间", Taps.Text("MagicTower/content/lblName"));
			Taps.Click("MagicTower/content/btnTeam");
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "青云子"));
			Assert.Equal("Hero01", Cell(0, "lblName"));
			Assert.Equal("等级:1转36", Cell(1, "lblLvl"));
			Assert.Equal("已用次数：1/1", Cell(1, "lblTime"));
			// No team reply is set here, and the servers' own team makes the role its leader.
			Assert.True(PlayerData.getInstance().data.teamVo.isLeager);

			// the leader starts: the team enters the dungeon, the window closes and the dungeon's info shows
			Assert.True(GameServers.RunUntil(() => Taps.Find("fuBenTeam")?.GetComponentsInChildren<UILabel>().Any(l => l.gameObject.activeInHierarchy && l.text == "开始挑战") == true));
			Taps.ClickText("开始挑战", "fuBenTeam");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 28110 && Taps.Find("fuBenTeam") == null));
			Assert.True(GameServers.RunUntil(() => ZhuXianInfoPanel.instance != null && ZhuXianInfoPanel.instance.GetComponentsInChildren<UILabel>().Any(l => l.text == "本层复活次数:3/3")));
		}

		// The leader's button on a member kicks him: the server's new team leaves his place to recruit.
		[Fact]
		public void LeaderKicksAMember()
		{
			OpenTeam();
			// Child 4 is place 1, where the leader's button kicks that member.
			Taps.Click(Taps.Find("fuBenTeam/content").transform.GetChild(4).Find("button").gameObject);
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == ""));
			// After the kick, the new team leaves two places to recruit.
			Assert.Equal(2, FuBenTeamWindow.canRecruitNum);
		}

		// A member's prepare button tells the server; the ready push marks him ready and turns the button to cancel.
		[Fact]
		public void MemberPreparesAndTheReadyPushShowsIt()
		{
			// Here 100002 leads and the role is the second member, so the role sits in place 1 and
			// is not leader.
			servers.Reply(10100403, "[{\"id\": 80100403, \"body\": {\"1\": 28110, \"2\": 100002, \"4\": [{\"1\": 100002, \"2\": \"青云子\"}, {\"1\": 100001, \"2\": \"Hero01\"}]}}]");
			// The prepare request 10100407 is answered with the ready push, marking the role's id
			// 100001 ready.
			servers.Reply(10100407, "[{\"id\": 80100404, \"body\": {\"1\": [{\"1\": 100001, \"2\": true}]}}]");
			Taps.Click("activityIconPanel/ZhenMo");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MagicTower/content/btnTeam/label") == "组队挑战"));
			Taps.Click("MagicTower/content/btnTeam");
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "Hero01"));
			Assert.False(PlayerData.getInstance().data.teamVo.isLeager);
			GameServers.RunFrames(2);
			Taps.ClickText("准备", "fuBenTeam");
			Assert.True(GameServers.RunUntil(() => Taps.Find("fuBenTeam").GetComponentsInChildren<UILabel>().Any(l => l.text == "取消准备")));
			// Child 4 is the role's place, and its state sprite shows ready.
			Assert.Equal("prepare2", Taps.Find("fuBenTeam/content").transform.GetChild(4).Find("state").GetComponent<UISprite>().spriteName);
		}
	}
}
