using System.Collections.Generic;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Peak
{
	[Collection("Engine")]
	public class ContestTests : PeakTest
	{
		const string Bid = "peakVsBid/content";

		// The bid window for the 4-team round between 凌云阁 and 问鼎: each side fills from its team's details.
		void OpenBid()
		{
			Open("peakVsBid");
			facade.SendNotification("sPeakTeamInfo", 2001L);
			Assert.True(Shows(Bid, "战队名称:凌云阁"));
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
			PlayerData.getInstance().data.moneyData.copper = 60000;
			OpenBid();
			Taps.Click(Bid + "/50000");
			Tap("下注", Bid);
			Assert.True(Shows("myAlert/content", "[1a251b]是否下注[00ff00]凌云阁[-]战队[00ff00]50000[-]铜钱?[-]"));
			Tap("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]下注成功[-]"));
			Assert.Equal(new List<object> { 4, 2001L, 50000 }, heard.list[0].Body);
			Assert.True(GameServers.RunUntil(() => Taps.Find(Bid) == null));
		}

		[Fact]
		public void BidAboveTheCopperHeldIsRefused()
		{
			Heard heard = Hear("sPeakBid");
			PlayerData.getInstance().data.moneyData.copper = 5000;
			PlayerData.getInstance().data.moneyData.bind_coppper = 4000;
			OpenBid();
			Tap("下注", Bid);		// the first amount (10000) is chosen at first
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]铜钱不足[-]"));
			Assert.Null(Taps.Find("myAlert/content"));
			Assert.Empty(heard.list);
		}

		[Fact]
		public void MyBidsShowEachRoundsBidAndItsOutcome()
		{
			Open("peakVsMyBid");
			Assert.True(Shows("list/item0", "下注【凌云阁】50000铜钱,获得50000铜钱"));
			Assert.True(Shows("list/item1", "下注【问鼎】10000铜钱,损失10000铜钱"));
			Assert.True(Shows("list/item2", "4强赛"));
			Assert.True(Shows("list/item2", "下注【凌云阁】100000铜钱,进行中..."));
		}

		[Fact]
		public void CombatResultShowsTheTeamsAndEachGamesWinnerLastFirst()
		{
			Open("peakVsState");
			facade.SendNotification("sPeakCombatResult", new List<object> { 4, 2001L, 2002L });
			Assert.True(Shows("peakVsState/content", "凌云阁"));
			Assert.True(Shows("peakVsState/content", "问鼎"));
			Assert.True(Shows("list/item0", "4强"));
			Assert.True(Shows("list/item0", "比赛结束"));
			Assert.True(Shows("list/item1", "第3局"));
			UILabel[] second = Taps.Find("list/item2").GetComponentsInChildren<UILabel>();
			Assert.Equal(new[] { "第2局", "负", "胜" }, new[] { second[0].text, second[1].text, second[2].text });
		}
	}
}
