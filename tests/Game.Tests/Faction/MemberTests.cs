using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class MemberTests : FactionServers
	{
		const string List = Main + "tabbed/contents/MemberManagerPanel/dragList/panel/list/";
		const string Menu = Main + "FactionMenu/";

		void OpenMembers()
		{
			// Role id 1 matches Hero01's id in the member replies, so row 0 is the player's own.
			PlayerData.getInstance().data.roleId = 1;
			OpenFaction();
			OpenTab("成员管理", List + "item2/onLineLabel");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item2/manBtn/label") == "管理"));
		}

		static void Manage(string item)
		{
			Taps.Click(List + item + "/manBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Menu + "lookInfoBtn/label") != null));
			// Two frames pass after the menu appears before any of its buttons is tapped.
			GameServers.RunFrames(2);
		}

		static void Confirm(string question)
		{
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == question));
			// Three frames pass before 确定 is tapped, as with the other alerts.
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "myAlert");
		}

		// The members' tab lists them; the leader manages the others but not himself.
		[Fact]
		public void MembersTabListsTheMembers()
		{
			OpenMembers();
			Assert.Equal("碧瑶", Taps.Text(List + "item1/nameLabel"));
			Assert.Equal("1转42级", Taps.Text(List + "item1/lvLabel"));
			Assert.Equal("300/900", Taps.Text(List + "item1/donateLabel"));
			Assert.Equal("48000", Taps.Text(List + "item1/fightingLabel"));
			Assert.Equal("在线", Taps.Text(List + "item1/onLineLabel"));
			Assert.Equal("2小时", Taps.Text(List + "item2/onLineLabel"));
			// No manage button on one's own row.
			Assert.Null(Taps.Find(List + "item0/manBtn"));
			Assert.NotNull(Taps.Find(List + "item2/manBtn"));
		}

		// The leader's menu offers promotion to a plain member and demotion to an assistant; promoting refreshes the list.
		[Fact]
		public void LeaderPromotesAMember()
		{
			OpenMembers();
			Manage("item1");
			// Row 1 (碧瑶) already has a post: she can be demoted but not promoted.
			Assert.NotNull(Taps.Find(Menu + "downBtn"));
			Assert.Null(Taps.Find(Menu + "upBtn"));

			Manage("item2");
			Assert.Null(Taps.Find(Menu + "downBtn"));
			// In the list asked for after promoting, field 3 is 40 for the leader and 30 for the
			// promoted 张小凡. With two members, row 2 goes.
			servers.Reply(10100607, "[{\"id\": 50100607, \"body\": {\"1\": 1, \"2\": 1, \"3\": [{\"1\": 1, \"2\": \"Hero01\", \"3\": 40}, {\"1\": 1003, \"2\": \"张小凡\", \"3\": 30}]}}]");
			Taps.Click(Menu + "upBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item2") == null));
			Assert.Equal("张小凡", Taps.Text(List + "item1/nameLabel"));
			Assert.Null(Taps.Find("FactionMenu"));
		}

		// An assistant's menu has neither posts nor the hand-over.
		[Fact]
		public void AssistantsMenuHasNoPostsNorHandOver()
		{
			// Post 30 makes the player an assistant, so the menu lacks the leader's choices.
			servers.Reply(10100606, "[{\"id\": 50100606, \"body\": {\"1\": 7, \"2\": \"逍遥阁\", \"3\": 2, \"4\": 30, \"8\": \"Hero01\", \"9\": 3}}]");
			OpenMembers();
			Assert.Null(Taps.Find(List + "item1/manBtn"));
			Manage("item2");
			Assert.Null(Taps.Find(Menu + "upBtn"));
			Assert.Null(Taps.Find(Menu + "changeToLeager"));
			Assert.NotNull(Taps.Find(Menu + "leaveBtn"));
		}

		// Asking a member to leave, after the confirmation, refreshes the list without him.
		[Fact]
		public void LeaderAsksAMemberToLeave()
		{
			OpenMembers();
			Manage("item2");
			Taps.Click(Menu + "leaveBtn");
			// The reply is set before the confirmation, so the refresh that follows it already
			// lacks 张小凡.
			servers.Reply(10100607, "[{\"id\": 50100607, \"body\": {\"1\": 1, \"2\": 1, \"3\": [{\"1\": 1, \"2\": \"Hero01\", \"3\": 40}, {\"1\": 1002, \"2\": \"碧瑶\", \"3\": 30}]}}]");
			Confirm("确定将张小凡请离仙盟吗？");
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item2") == null));
		}

		// Handing the leadership over: the new info makes one a plain member, with no management left.
		[Fact]
		public void LeaderHandsOverTheLeadership()
		{
			OpenMembers();
			Manage("item1");
			Taps.Click(Menu + "changeToLeager");
			// The new info names 碧瑶 as leader and gives the player post 0, a plain member.
			servers.Reply(10100606, "[{\"id\": 50100606, \"body\": {\"1\": 7, \"2\": \"逍遥阁\", \"3\": 2, \"4\": 0, \"8\": \"碧瑶\", \"9\": 3}}]");
			Confirm("确定将盟主转让给碧瑶吗？");
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item1/manBtn") == null));
			Assert.False(FactionUtil.isLeaderOrAssistant());
		}

		// A tap on a member's row opens the role menu; a choice folds it.
		[Fact]
		public void RowOpensTheRoleMenu()
		{
			OpenMembers();
			Taps.Click(List + "item1");
			GameServers.RunFrames(2);
			Assert.Equal("加为好友", Taps.Text("MenuPopUpList/addFriendBtn/label"));
			Taps.Click("MenuPopUpList/lookInfoBtn");
			// 1002 is 碧瑶's role id. Looking at her info records it.
			Assert.Equal(1002, OtherPlayerData.currentWantLookRoleID);
			Assert.Null(Taps.Find("MenuPopUpList"));

			// A tap on one's own row opens no menu.
			Taps.Click(List + "item0");
			Assert.Null(Taps.Find("MenuPopUpList"));
		}
	}
}
