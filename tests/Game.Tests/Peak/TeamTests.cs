using System.Collections.Generic;
using System.Linq;
using Game.Tests.Support;
using Proto;
using UnityEngine;
using Xunit;

namespace Game.Tests.Peak
{
	/// <summary>
	/// The shared xUnit collection keeps these tests from running in parallel with the others of
	/// the engine collection, since they all drive one game state.
	/// </summary>
	[Collection("Engine")]
	public class TeamTests : PeakTest
	{
		const string MyTeam = "peakVS/content/myTeam";
		const string Create = "peakVsCreateTeam/content";
		const string Join = "peakVsJoinTeam";
		const string Requests = "peakVsRequest/content/tabbed";
		/// <summary>
		/// Field "1" is 0, giving a player without a team, so the window offers the create and join
		/// buttons.
		/// </summary>
		const string NoTeam = "[{\"id\": 50101501, \"body\": {\"1\": 0, \"9\": 1767261600, \"10\": 1767348000}}]";

		// my team as a member (not the leader), with the signing up as given
		void TeamAsMember(int signedUp, int signupLeft)
		{
			// Field "5" names 100002 (剑仙) as leader, so the hero 100001 is an ordinary member.
			// Fields "6" and "7" take the signed-up flag and the signing-up time left, as the
			// tests pass them.
			servers.Reply(10101501, "[{\"id\": 50101501, \"body\": {\"1\": 1, \"2\": \"天下第一\", \"3\": 1, \"4\": 25000, \"5\": 100002, \"6\": " + signedUp
				+ ", \"7\": " + signupLeft + ", \"11\": [{\"1\": 100002, \"2\": \"剑仙\", \"3\": 44, \"4\": 24000}, {\"1\": 100001, \"2\": \"Hero01\", \"3\": 45, \"4\": 26000}]}}]");
		}

		[Fact]
		public void HudIconShowsMyTeamWithItsMembersAndTheLeadersButtons()
		{
			// With no reply queued here, the window shows the default team, led by the hero, so
			// the leader's buttons appear.
			OpenFromHud();
			Assert.True(Shows(MyTeam, "天下第一"));
			Assert.True(Shows(MyTeam, "Hero01"));
			Assert.True(Shows(MyTeam, "战力:24000"));
			Assert.True(Shows(MyTeam, "报名剩余时间：01:00:00"));
			Assert.True(Shows(MyTeam, "报 名"));
			Assert.True(Shows(MyTeam, "战队解散"));
			Assert.True(Shows(MyTeam, "2"));		// the requests waiting, on the empty place
		}

		[Theory]
		[InlineData(0, 600, "报 名")]
		[InlineData(1, 600, "已报名")]
		[InlineData(1, 0, "进入场景")]
		public void AMemberSeesTheSigningUpStateAndNoLeadersButtons(int signedUp, int signupLeft, string entry)
		{
			TeamAsMember(signedUp, signupLeft);
			OpenFromHud();
			// The entry button follows the two fields. Not signed up gives 报 名, signed up with
			// time left gives 已报名, and signed up with none left gives 进入场景.
			Assert.True(Shows(MyTeam, entry));
			Assert.True(Shows(MyTeam, "退出队伍"));
			Assert.DoesNotContain(Taps.Find(MyTeam).GetComponentsInChildren<UILabel>(), l => l.text == "战队解散");
			// The "+" sprite marks the leader's empty place, which opens the requests. Members see
			// neither it nor the dissolve label.
			Assert.DoesNotContain(Taps.Find(MyTeam).GetComponentsInChildren<UISprite>(), s => s.spriteName == "+");
		}

		// signed up, the signing up runs out while the window is open: its 进入场景 enters the scene
		[Fact]
		public void WhenTheSigningUpRunsOutTheSignedUpTeamsButtonEntersTheScene()
		{
			// With two seconds left, the button first reads 已报名 and turns to 进入场景 once the time
			// runs out, while the window stays open.
			TeamAsMember(1, 2);
			Heard heard = Hear("sPeakEnter");
			OpenFromHud();
			Assert.True(Shows(MyTeam, "已报名"));
			Assert.True(Shows(MyTeam, "进入场景"));
			Tap("进入场景", MyTeam);
			// Exactly one "sPeakEnter" is heard, so the tap sends it once.
			Assert.Equal("sPeakEnter", Assert.Single(heard.list).Name);
		}

		[Theory]
		[InlineData("报 名", "sPeakEnroll")]
		[InlineData("战队解散", "sPeakDissolutionTeam")]
		[InlineData("退出队伍", "sPeakExitTeam")]
		public void TeamButtonsAskTheServerAndShowTheTeamAgain(string button, string sent)
		{
			// Hear records the named notifications in the order they pass. Opening the window
			// yields one rPeakMyTeamInfo.
			Heard heard = Hear(sent, "rPeakMyTeamInfo");
			OpenFromHud();
			// Waiting for the opening reply first keeps it apart from the refresh that follows the
			// button.
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 1));
			Tap(button, MyTeam);
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 3));
			Assert.Equal(new[] { "rPeakMyTeamInfo", sent, "rPeakMyTeamInfo" }, heard.list.Select(n => n.Name));
		}

		[Theory]
		[InlineData("踢出战队", "sPeakKickedTeam")]
		[InlineData("转让队长", "sPeakAssignTeamer")]
		public void TheLeadersMenuOnAMemberKicksOrHandsOverTheTeam(string item, string sent)
		{
			Heard heard = Hear(sent, "rPeakMyTeamInfo");
			OpenFromHud();
			Assert.True(Shows(MyTeam, "战力:24000"));
			// Clicking a member's power label opens the leader's menu on that member.
			Taps.Click(Taps.Find(MyTeam).GetComponentsInChildren<UILabel>().First(l => l.text == "战力:24000").gameObject);
			Tap(item, "MenuPopUpList");
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 3));
			// The request body is the clicked member's role id, 100002.
			Assert.Equal(100002L, heard.list[1].Body);
			Assert.Equal("rPeakMyTeamInfo", heard.list[2].Name);
		}

		[Fact]
		public void WithoutATeamOneIsCreatedWithIconAndName()
		{
			servers.Reply(10101501, NoTeam);
			Heard heard = Hear("sPeakCreateTeam", "rPeakMyTeamInfo");
			OpenFromHud();
			Tap("创建战队", MyTeam);
			Assert.True(GameServers.RunUntil(() => Taps.Find(Create + "/team_3") != null));
			GameServers.RunFrames(40);		// the name box takes its hint after a second
			// The picked icon team_3 goes out as the string "3" ahead of the name, as the body
			// check shows.
			Taps.Click(Create + "/team_3");
			Type(Create + "/input", "Dragon");
			Tap("创建", Create);
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 3));
			Assert.Equal(new List<string> { "3", "Dragon" }, heard.list[1].Body);
			Assert.Equal("rPeakMyTeamInfo", heard.list[2].Name);
			// On success the create window closes.
			Assert.Null(Taps.Find(Create));
		}

		[Fact]
		public void TeamNameMustBeGivenAndARefusedCreationKeepsTheWindow()
		{
			Heard heard = Hear("sPeakCreateTeam", "rPeakMyTeamInfo");
			Open("peakVsCreateTeam");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Create + "/team_3") != null));
			GameServers.RunFrames(40);
			Tap("创建", Create);
			// With an empty name, the notice appears and nothing is sent.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请先输入战队名称[-]"));
			Assert.Empty(heard.list);

			// The refusal is queued for the create request, so the request goes out once but the
			// window stays open.
			servers.Reply(10101504, "[{\"id\": 50101504, \"error\": 1}]");
			Type(Create + "/input", "Dragon");
			Tap("创建", Create);
			GameServers.RunFrames(30);
			Assert.Single(heard.list);
			Assert.NotNull(Taps.Find(Create));
		}

		[Fact]
		public void JoiningListsTeamsFiltersFullOnesAndMarksTheApplied()
		{
			servers.Reply(10101501, NoTeam);
			Heard heard = Hear("sPeakJoinTeam", "sPeakTeamList");
			OpenFromHud();
			Tap("加入战队", MyTeam);
			Assert.True(Shows(Join, "凌云阁"));
			// The marks come with the team list: item1 is already applied for before any tap.
			Assert.True(Shows("list/item1", "已申请"));
			Tap("只显示未满人的战队", Join);
			// The filter hides full teams such as 凌云阁.
			Assert.True(Gone(Join, "凌云阁"));

			Tap("申请加入", "list/item0");
			Assert.True(Shows("list/item0", "已申请"));
			// Applying to item0 marks it at once and sends its team id, 2002.
			Assert.Equal(2002L, heard.list.Single(n => n.Name == "sPeakJoinTeam").Body);
		}

		[Fact]
		public void TheLeaderOpensRequestsFromTheEmptyPlaceAndAcceptingRefreshes()
		{
			Heard heard = Hear("rPeakResponseRequest", "rPeakRequestList", "rPeakMyTeamInfo");
			OpenFromHud();
			Assert.True(Shows(MyTeam, "2"));
			// The leader's "+" on the empty place opens the request window, and the tab tap
			// switches to the list of requests.
			Taps.Click(Taps.Find(MyTeam).GetComponentsInChildren<UISprite>().First(s => s.spriteName == "+").gameObject);
			Tap("申请列表", Requests);
			Assert.True(Shows(Requests + "/contents", "逍遥"));
			Assert.True(Shows(Requests + "/contents", "40级"));
			Assert.True(Shows(Requests + "/contents", "1转5级"));

			// Clearing drops the notifications from opening, so only those that follow accepting
			// are counted.
			heard.list.Clear();
			Tap("同意", "list/item0");
			Assert.True(GameServers.RunUntil(() => heard.list.Count == 3));
			Assert.Equal(new[] { "rPeakResponseRequest", "rPeakRequestList", "rPeakMyTeamInfo" }, heard.list.Select(n => n.Name));
			// The response body starts with the requester's id and the answer, both as strings.
			Assert.Equal(new List<object> { "100003", "1" }, ((List<object>)heard.list[0].Body).Take(2));
		}

		[Fact]
		public void InvitingAPlayerByNameTellsTheInvitationWentOut()
		{
			Open("peakVsRequest");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Requests + "/contents//input") != null));
			// Waits out the delay after which the input takes its hint, as at team creation,
			// before the name is typed.
			GameServers.RunFrames(40);
			Type(Requests + "/contents//input", "Lily");
			Tap("邀 请", Requests);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]邀请已发出[-]"));
		}
	}
}
