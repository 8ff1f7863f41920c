using System.Collections.Generic;
using Game.Tests.Support;
using Proto;
using Xunit;

namespace Game.Tests.Peak
{
	[Collection("Engine")]
	public class TeamTests : PeakTest
	{
		const string Create = "peakVsCreateTeam/content";
		const string Requests = "peakVsRequest/content/tabbed";

		void OpenCreate()
		{
			Open("peakVsCreateTeam");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Create + "/team_3") != null));
			GameServers.RunFrames(40);		// the name box takes its hint after a second
		}

		[Fact]
		public void CreatingATeamSendsIconAndNameThenClosesAndAsksForTheTeam()
		{
			Heard heard = Hear("sPeakCreateTeam", "rPeakMyTeamInfo");
			OpenCreate();
			Taps.Click(Create + "/team_3");
			Type(Create + "/input", "Dragon");
			Tap("创建", Create);
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 2));
			Assert.Equal(new List<string> { "3", "Dragon" }, heard.list[0].Body);
			Assert.Equal("天下第一", ((Proto50101501)heard.list[1].Body).team_name);
			Assert.Null(Taps.Find(Create));
		}

		[Fact]
		public void TeamNameMustBeGivenAndARefusedCreationKeepsTheWindow()
		{
			Heard heard = Hear("sPeakCreateTeam", "rPeakMyTeamInfo");
			OpenCreate();
			Tap("创建", Create);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请先输入战队名称[-]"));
			Assert.Empty(heard.list);

			servers.Reply(10101504, "[{\"id\": 50101504, \"error\": 1}]");
			Type(Create + "/input", "Dragon");
			Tap("创建", Create);
			GameServers.RunFrames(30);
			Assert.Single(heard.list);
			Assert.NotNull(Taps.Find(Create));
		}

		[Fact]
		public void RequestsListApplicantsAndAcceptingOneRefreshesTheListAndTheTeam()
		{
			Heard heard = Hear("rPeakResponseRequest", "rPeakRequestList", "rPeakMyTeamInfo");
			Open("peakVsRequest");
			Tap("申请列表", Requests);
			Assert.True(Shows(Requests + "/contents", "逍遥"));
			Assert.True(Shows(Requests + "/contents", "40级"));
			Assert.True(Shows(Requests + "/contents", "1转5级"));

			Tap("同意", "list/item0");
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 4));
			Assert.Equal(new List<string> { "rPeakRequestList", "rPeakResponseRequest", "rPeakRequestList", "rPeakMyTeamInfo" }, heard.list.ConvertAll(n => n.Name));
			Assert.Equal("100003", ((List<object>)heard.list[1].Body)[0]);
			Assert.Equal("1", ((List<object>)heard.list[1].Body)[1]);
		}

		[Fact]
		public void InvitingAPlayerByNameTellsTheInvitationWentOut()
		{
			Open("peakVsRequest");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Requests + "/contents//input") != null));
			GameServers.RunFrames(40);
			Tap("邀 请", Requests);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请输入玩家名[-]"));
			Type(Requests + "/contents//input", "Lily");
			Tap("邀 请", Requests);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]邀请已发出[-]"));
		}

		[Fact]
		public void TeamInfoShowsTheTeamAndItsMembers()
		{
			Open("peakVsTeamInfo");
			facade.SendNotification("sPeakTeamInfo", 2001L);
			Assert.True(Shows("peakVsTeamInfo/content", "战队名称:凌云阁"));
			Assert.True(Shows("peakVsTeamInfo/content", "服务器:双线1服"));
			Assert.True(Shows("peakVsTeamInfo/content", "名称:云中君"));
			Assert.True(Shows("peakVsTeamInfo/content", "名称:寒霜"));
		}
	}
}
