using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Peak
{
	// What the server pushes in the contest's scenes, here answering the request to enter them.
	[Collection("Engine")]
	public class SceneTests : PeakTest
	{
		// the state panels stand at the HUD's top left
		const string Eliminate = "topLeft";
		/// <summary>
		/// Both panels use the same path, so a check tells them apart only by the text it looks
		/// for, such as the titles 巅峰之战·淘汰赛 and 巅峰之战·晋级赛.
		/// </summary>
		const string Promot = "topLeft";

		/// <summary>
		/// The scene id is set and the reply queued before the notification, so the request that
		/// "sPeakEnter" makes is answered with 50101524 followed by the given pushes.
		/// </summary>
		void Enter(int sceneId, string pushes)
		{
			PlayerData.getInstance().data.sceneId = sceneId;
			servers.Reply(10101524, "[{\"id\": 50101524}, " + pushes + "]");
			facade.SendNotification("sPeakEnter");
		}

		[Fact]
		public void EnteringFromMyTeamShowsTheMatchDialogTheEliminationStateAndMyRecord()
		{
			// signed up, the signing up over: the team's button enters the scene; the shipped replies push the state and the match
			servers.Reply(10101501, "[{\"id\": 50101501, \"body\": {\"1\": 1, \"2\": \"天下第一\", \"5\": 100001, \"6\": 1, \"7\": 0, \"11\": [{\"1\": 100001, \"2\": \"Hero01\"}]}}]");
			OpenFromHud();
			Assert.True(Shows("peakVS/content/myTeam", "进入场景"));
			// Set before the tap, as Enter does, so the panels that appear on entering find the
			// contest scene id.
			PlayerData.getInstance().data.sceneId = 70101;		// where the server moves the team
			Tap("进入场景", "peakVS/content/myTeam");
			Assert.True(Shows("peakVsCombat/content", "战队名称:问鼎"));
			Assert.True(Shows("peakVsCombat/content", "名称:Hero01"));
			Assert.True(Shows("peakVsCombat/content", "名称:霸刀"));
			Assert.True(Shows("peakVsCombat/content", "对战战队匹配成功，进入战斗倒计时：[ff0000]9s[-]"));
			// Entering also closes the team window.
			Assert.Null(Taps.Find("peakVS/content"));
			Assert.True(Shows(Eliminate, "巅峰之战·淘汰赛"));
			Assert.True(Shows(Eliminate, "输3场即被淘汰"));
			Assert.True(Shows(Eliminate, "已输场次1/3"));
			Assert.True(Shows(Eliminate, "剩余战队:24"));
			Assert.True(Shows(Eliminate, "下轮匹配倒计时:00:29"));

			Tap("我的战绩", Eliminate);
			Assert.True(Shows("list/item0", "淘汰赛第1轮"));
			Assert.True(Shows("list/item0", "2:1"));
			Assert.True(Shows("list/item1", "负"));
			Assert.True(Shows("list/item2", "16强赛"));
			Assert.True(Shows("list/item2", "进行中..."));
			// While the team is still in the contest, the record window does not carry the
			// eliminated line.
			Assert.DoesNotContain(Taps.Find("peakVsRecord/content").GetComponentsInChildren<UILabel>(), l => l.text == "您的战队已被淘汰");

			// The scene's top-right button reopens the team window, which shows the team name
			// again.
			Tap("[b]淘汰赛[/b]", "topRight");
			Assert.True(Shows("peakVS/content/myTeam", "天下第一"));
		}

		[Fact]
		public void EliminationStateTellsATeamOutOrNotEnrolledAndGoesWithTheScene()
		{
			PeakVSData.isEnroll = true;
			// This push differs from the second one only in field "2" (3 here, 0 there). Together
			// with isEnroll, it picks between the eliminated line and the not-enrolled line.
			Enter(70101, "{\"id\": 80101506, \"body\": {\"1\": 3, \"2\": 3, \"3\": 12}}");
			Assert.True(Shows(Eliminate, "您的战队已被淘汰"));
			// Only the scene id changes and no notification is sent, yet the panel and the
			// top-right button 100000044 go.
			PlayerData.getInstance().data.sceneId = 10100;
			Assert.True(Gone(Eliminate, "巅峰之战·淘汰赛"));
			Assert.Null(Taps.Find("topRight/100000044"));

			PeakVSData.isEnroll = false;
			Enter(70101, "{\"id\": 80101506, \"body\": {\"1\": 3, \"2\": 0, \"3\": 12}}");
			Assert.True(Shows(Eliminate, "您的战队未报名"));
		}

		[Theory]
		[InlineData(8, 16, 1, "正在进行8强比赛", "您的战队未进入16强", "剩余时间:01:04")]
		[InlineData(2, 2, 0, "正在进行冠军赛", "未能进入冠军赛", "下局比赛倒计时:01:04")]
		public void PromotionStateTellsTheRoundAndTheTimeLeft(int turns, int stop, int started, string round, string stopped, string left)
		{
			// Field "4" is 65, and by the time of the check the timer reads 01:04. Field "3" picks
			// the label: 1 gives 剩余时间 and 0 gives 下局比赛倒计时. Turns and stop give the round and
			// stopped lines: 8 and 16 give 8强 and 16强, and 2 and 2 give 冠军赛.
			Enter(70201, "{\"id\": 80101507, \"body\": {\"1\": " + turns + ", \"2\": " + stop + ", \"3\": " + started + ", \"4\": 65}}");
			Assert.True(Shows(Promot, round));
			Assert.True(Shows(Promot, stopped));
			Assert.True(Shows(Promot, left));
			Assert.True(Shows("topRight/100000045", "[b]晋级赛[/b]"));
			PlayerData.getInstance().data.sceneId = 10100;
			Assert.True(Gone(Promot, "巅峰之战·晋级赛"));
		}

		[Fact]
		public void FightResultShowsBothTeamsAndThePromotionThenCloses()
		{
			Enter(70102, "{\"id\": 80101503, \"body\": {\"1\": 1, \"2\": \"天下第一\", \"3\": 1, \"4\": 25000, \"5\": 2, \"6\": 80, \"7\": \"问鼎\", \"8\": 0, \"9\": 29000, \"10\": 0, \"11\": 0, \"12\": 1}}");
			Assert.True(Shows("peakVsResult/content", "战队:天下第一"));
			Assert.True(Shows("peakVsResult/content", "剩余血量比:80%"));
			Assert.True(Shows("peakVsResult/content", "战队:问鼎"));
			Assert.True(Shows("peakVsResult/content", "存活人数:0"));
			Assert.True(Shows("peakVsResult/content", "恭喜您，您的战队成功进入晋级赛 16 强"));
			// The result window closes without a tap, and PeakVSData's result data is cleared with
			// it.
			Assert.True(GameServers.RunUntil(() => Taps.Find("peakVsResult/content") == null));
			Assert.Null(PeakVSData.combatResultData);
		}

		[Fact]
		public void TopBarShowsBothSidesCountsDownToReadyGoAndLeavesWithTheScene()
		{
			// The bar's 80% and 50% match Hero01's fields "4" over "5" (800 of 1000) and "6" over
			// "7" (300 of 600). The foe's two pairs are both full.
			string me = "{\"1\": 100001, \"2\": \"Hero01\", \"3\": 1, \"4\": 800, \"5\": 1000, \"6\": 300, \"7\": 600}";
			string foe = "{\"1\": 200021, \"2\": \"霸刀\", \"3\": 2, \"4\": 1000, \"5\": 1000, \"6\": 600, \"7\": 600}";
			// Field "1" of the push becomes PeakVSData.teamId (2004).
			Enter(70102, "{\"id\": 80101502, \"body\": {\"1\": 2004, \"2\": [" + me + "], \"3\": [" + foe + "], \"4\": 3, \"5\": 1}}");
			Assert.True(Shows("MainPanel", "霸刀"));
			Assert.True(Shows("MainPanel", "Hero01"));
			Assert.True(Shows("MainPanel", "80%"));
			Assert.True(Shows("MainPanel", "50%"));
			Assert.Equal(2004L, PeakVSData.teamId);
			// While the bar shows, the player panel is hidden. On leaving the scene it is shown
			// again, and the npc panel sits at x 260.
			Assert.False(GlobalVar.mainPanel.playerPanel.content.activeSelf);
			Assert.True(GameServers.RunUntil(() => Taps.Find("AreaReadyGo") != null));		// at the last second

			PlayerData.getInstance().data.sceneId = 10100;
			Assert.True(Gone("MainPanel", "霸刀"));
			Assert.True(GlobalVar.mainPanel.playerPanel.content.activeSelf);
			Assert.Equal(260, GlobalVar.mainPanel.npcPanel.content.transform.localPosition.x);
		}
	}
}
