using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class RecruitTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public RecruitTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			AppFacade.getInstance().RegisterProxy(new FuBenTeamProxy());
			// Role id 100001 and name Hero01 must match the member the first test's reply lists,
			// or place 0 would not show the player.
			RoleData role = PlayerData.getInstance().data;
			role.roleId = 100001;
			role.nickname = "Hero01";
			role.lvl = 35;
			role.sceneId = 10100;
			role.teamVo = new TeamVo();
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		/// <summary>
		/// Place i is child i + 3 of the content, so place 0 is child 3. Null comes back while the
		/// window or that child is missing, which lets RunUntil poll it; for i = 1 and part
		/// "lblName" it reads child 4's name label.
		/// </summary>
		static string Cell(int i, string part)
		{
			GameObject content = Taps.Find("fuBenTeam/content");
			Transform label = content == null || content.transform.childCount <= i + 3 ? null : content.transform.GetChild(i + 3).Find(part);
			return label == null ? null : label.GetComponent<UILabel>().text;
		}

		/// <summary>
		/// Only labels active in the hierarchy count, so a hidden label with the same text does not
		/// match.
		/// </summary>
		static bool Shows(string path, string text)
		{
			GameObject go = Taps.Find(path);
			return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.gameObject.activeInHierarchy && l.text == text);
		}

		/// <summary>
		/// Unlike Cell, this assumes the window and the place exist; clicking before they do
		/// throws.
		/// </summary>
		static void ClickCellButton(int i)
		{
			GameServers.RunFrames(2);
			Taps.Click(Taps.Find("fuBenTeam/content").transform.GetChild(i + 3).Find("button").gameObject);
		}

		// A team dungeon of the list opens the team window; an empty place recruits helpers from the server's list; the one chosen joins.
		[Fact]
		public void EmptyPlaceRecruitsAChosenHelper()
		{
			// The reply names 100001 as the team's second field and as its only member, so place 0
			// shows Hero01 and place 1 offers recruiting.
			servers.Reply(10100403, "[{\"id\": 80100403, \"body\": {\"1\": 20800, \"2\": 100001, \"4\": [{\"1\": 100001, \"2\": \"Hero01\"}]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenList"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("20800/btnEnter/label") == "进入"));
			Taps.Click("fuBenList/content/20800/btnEnter");
			Assert.True(GameServers.RunUntil(() => Cell(0, "lblName") == "Hero01" && Cell(1, "button/label") == "招募"));
			ClickCellButton(1);
			Assert.True(GameServers.RunUntil(() => Shows("fuBenRecruitAvatar", "阿青")));
			Assert.Contains(Taps.Find("fuBenRecruitAvatar").GetComponentsInChildren<UILabel>(), l => l.text == "1转2级");
			GameServers.RunFrames(2);
			RecruitAvatarCell first = Taps.Find("fuBenRecruitAvatar").GetComponentsInChildren<RecruitAvatarCell>()[0];
			Taps.Click(first.gameObject);
			// The cell is checked by the tap alone, before the recruit button sends anything.
			Assert.True(first.isChecked());
			Taps.ClickText("招募", "fuBenRecruitAvatar");
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "小白" && Taps.Find("fuBenRecruitAvatar") == null));
		}

		// Recruiting from the world starts the button's countdown; someone's application asks the leader, who takes him in.
		[Fact]
		public void ApplicationFromTheWorldRecruitIsAccepted()
		{
			// Both statics are set before the menu opens, so the window opens on dungeon 28110
			// with config entry 28100.
			FuBenTeamWindow.selectedId = 28110;
			FuBenTeamWindow.myData = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "28100") as System.Collections.Generic.Dictionary<string, object>;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "青云子" && Cell(2, "button/label") == "招募队友"));
			ClickCellButton(2);
			Assert.True(GameServers.RunUntil(() => Shows("myAlert", "1转2级申请加入你的队伍，战力1500")));
			// Once recruiting from the world starts, the button's label carries a red count after
			// the word.
			Assert.StartsWith("招募([ff0000]", Cell(2, "button/label"));
			GameServers.RunFrames(2);
			Taps.ClickText("同意", "myAlert");
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "阿青"));
			Assert.Null(Taps.Find("myAlert"));
		}
	

		// The leader's invite button lists the friends the server gives; one invited joins the team.
		[Fact]
		public void InvitedFriendJoinsTheTeam()
		{
			FuBenTeamWindow.selectedId = 28110;
			FuBenTeamWindow.myData = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("fuben"), "28100") as System.Collections.Generic.Dictionary<string, object>;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenTeam"));
			Assert.True(GameServers.RunUntil(() => Cell(1, "lblName") == "青云子" && Shows("fuBenTeam/content", "邀请")));
			GameServers.RunFrames(2);
			Taps.ClickText("邀请", "fuBenTeam/content");
			Assert.True(GameServers.RunUntil(() => Shows("fuBenRecruit", "紫霞") && Shows("fuBenRecruit", "1转10级")));
			GameServers.RunFrames(2);
			RecruitListCell first = Taps.Find("fuBenRecruit").GetComponentsInChildren<RecruitListCell>()[0];
			// The tap goes to the parent of the first cell's active invite label.
			Taps.Click(first.GetComponentsInChildren<UILabel>().First(l => l.gameObject.activeInHierarchy && l.text == "邀请").transform.parent.gameObject);
			Assert.True(GameServers.RunUntil(() => Cell(2, "lblName") == "紫霞"));
		}
	}
}
