/*
 * Drives the peak contest windows, opened from the HUD icon or through menuOpen, and checks what
 * they show and what they send. Each test inherits PeakTest's fresh connection and proxy and reads
 * the server's prepared answers, unless it scripts its own with servers.Reply before the request
 * goes out. A Heard mediator records the notifications the windows send, so their bodies can be
 * checked in order. Shows and Tap wait for labels to appear, so the asserts follow the frames
 * rather than a fixed delay.
 */
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Peak
{
	/// <summary>
	/// Tests in one xUnit collection run one after another, which these tests need because they
	/// share the facade, the player data and the UI root.
	/// </summary>
	[Collection("Engine")]
	public class ContestTests : PeakTest
	{
		const string Bid = "peakVsBid/content";
		const string Main = "peakVS/content";

		[Fact]
		public void OtherTeamsListAndOneIsLookedInto()
		{
			OpenFromHud();
			Tap("其他战队", Main);
			// Shows returns false after waiting instead of throwing, so each call sits inside
			// Assert.True.
			Assert.True(Shows("list/item1", "问鼎"));
			Assert.True(Shows("list/item0", "双线1服"));
			Tap("查看", "list/item0");
			Assert.True(Shows("peakVsTeamInfo/content", "战队名称:凌云阁"));
			Assert.True(Shows("peakVsTeamInfo/content", "名称:云中君"));
			Assert.True(Shows("peakVsTeamInfo/content", "名称:寒霜"));
		}

		[Fact]
		public void SchemeListsTheMatchesAFinishedOneShowsItsGamesAnOpenOneTakesBids()
		{
			// Heard keeps notifications in the order sent, across all three names, which the
			// indexed asserts below rely on.
			Heard heard = Hear("sPeakTeamInfo", "sPeakBidList", "sPeakCombatResult");
			OpenFromHud();
			Tap("晋级赛程", Main);
			Assert.True(Shows(Main + "/scheme/scheme0", "比赛结束"));
			Assert.True(Shows(Main + "/scheme/scheme1", "逐鹿"));
			Tap("查看", Main + "/scheme/scheme0");
			Assert.True(Shows("peakVsState/content", "问鼎"));
			Assert.True(Shows("list/item0", "比赛结束"));
			Assert.True(Shows("list/item1", "第3局"));		// the last game first
			UILabel[] second = Taps.Find("list/item2").GetComponentsInChildren<UILabel>();
			Assert.Equal(new[] { "第2局", "负", "胜" }, second.Select(l => l.text));
			// Boxed values are compared with Equals, so the literal types matter: the round is an
			// int and the team ids are longs.
			Assert.Equal(new List<object> { 4, 2001L, 2002L }, heard.list[0].Body);

			PopupUtil.closeAllWin();
			// Closing every window and waiting for the HUD's icon state lets the icon be tapped
			// again for the second visit.
			Assert.True(GameServers.RunUntil(() => MainPanel.isShowIconState));
			OpenFromHud();
			Tap("晋级赛程", Main);
			Tap("竞猜", Main + "/scheme/scheme1");
			Assert.True(Shows(Bid, "100000"));
			// Opening the bid window sends exactly three more notifications: the two team ids,
			// then round 4.
			Assert.Equal(new object[] { 2003L, 2004L, 4 }, heard.list.Skip(1).Select(n => n.Body));
		}

		// The bid window for the 4-team round between 凌云阁 and 问鼎: each side fills from its team's details.
		void OpenBid()
		{
			Open("peakVsBid");
			facade.SendNotification("sPeakTeamInfo", 2001L);
			Assert.True(Shows(Bid, "战队名称:凌云阁"));
			// Scripted before 2002 is asked for, so that request gets this team with its one
			// member; the request for 2001 gets the server's prepared answer.
			servers.Reply(10101510, "[{\"id\": 50101510, \"body\": {\"1\": 2002, \"2\": \"问鼎\", \"3\": 0, \"4\": 29000, \"5\": \"双线2服\", \"6\": [{\"1\": 200021, \"2\": \"霸刀\", \"3\": 59, \"4\": 31000, \"5\": 1}]}}]");
			facade.SendNotification("sPeakTeamInfo", 2002L);
			facade.SendNotification("sPeakBidList", 4);
			Assert.True(Shows(Bid, "战队名称:问鼎"));
			Assert.True(Shows(Bid, "名称:霸刀"));
			Assert.True(Shows(Bid, "100000"));
		}

		[Fact]
		public void BiddingOnATeamAsksThenSendsRoundTeamAndCopper()
		{
			Heard heard = Hear("sPeakBid");
			// 60000 copper covers the 50000 chosen below.
			PlayerData.getInstance().data.moneyData.copper = 60000;
			OpenBid();
			Taps.Click(Bid + "/50000");
			Tap("下注", Bid);
			Assert.True(Shows("myAlert/content", "[1a251b]是否下注[00ff00]凌云阁[-]战队[00ff00]50000[-]铜钱?[-]"));
			Tap("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]下注成功[-]"));
			// The body holds the round, the chosen team's id and the copper bid.
			Assert.Equal(new List<object> { 4, 2001L, 50000 }, heard.list[0].Body);
			// After the success notice the bid window closes.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bid) == null));
		}

		[Fact]
		public void BidAboveTheCopperHeldIsRefused()
		{
			Heard heard = Hear("sPeakBid");
			PlayerData.getInstance().data.moneyData.copper = 5000;
			// 5000 copper and 4000 bound copper make 9000, short of 10000 either way, so the
			// refusal does not depend on whether bound copper counts.
			PlayerData.getInstance().data.moneyData.bind_coppper = 4000;
			OpenBid();
			Tap("下注", Bid);		// the first amount (10000) is chosen at first
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]铜钱不足[-]"));
			Assert.Null(Taps.Find("myAlert/content"));
			// The refusal comes before any confirm dialog, so no bid is sent.
			Assert.Empty(heard.list);
		}

		[Fact]
		public void WorthRankListsTeamsByWorth()
		{
			OpenFromHud();
			Tap("身价排行", Main);
			// The prepared ranking is checked row by row: the top team with its worth, then the
			// second row with rank 2 and 29000.
			Assert.True(Shows("list/item0", "凌云阁"));
			Assert.True(Shows("list/item0", "880000"));
			Assert.True(Shows("list/item1", "2"));
			Assert.True(Shows("list/item1", "29000"));
		}

		[Fact]
		public void MyBidsShowEachRoundsBidAndItsOutcome()
		{
			OpenFromHud();
			Tap("我的下注", Main);
			Assert.True(Shows("list/item0", "下注【凌云阁】50000铜钱,获得50000铜钱"));
			Assert.True(Shows("list/item1", "下注【问鼎】10000铜钱,损失10000铜钱"));
			Assert.True(Shows("list/item2", "4强赛"));
			Assert.True(Shows("list/item2", "下注【凌云阁】100000铜钱,进行中..."));
		}

		[Fact]
		public void RecordOfAKnockedOutTeamSaysSoAndNamesTheFinal()
		{
			// Set before the window opens, so the record request gets this single entry.
			servers.Reply(10101520, "[{\"id\": 50101520, \"body\": {\"1\": 1, \"2\": [{\"1\": 2, \"2\": \"凌云阁\", \"3\": 0, \"4\": 2, \"5\": 2}]}}]");
			Open("peakVsRecord");
			Assert.True(Shows("list/item0", "冠军赛"));
			Assert.True(Shows("list/item0", "0:2"));
			Assert.True(Shows("peakVsRecord/content", "您的战队已被淘汰"));
		}
	}
}
