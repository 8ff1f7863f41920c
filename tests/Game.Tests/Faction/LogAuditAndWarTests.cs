/*
 * Covers the faction window's log, war and audit tabs, each reached by `OpenFaction` and then
 * `OpenTab` with its title and a label to wait for. `OpenAudit` additionally waits for the second
 * applicant's accept button. Audit actions are checked by setting the next list reply before
 * clicking and then waiting for rows to vanish or change. The auto-accept tests use a listener on
 * the setting's reply, and a changed info reply that puts the player below leader.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class LogAuditAndWarTests : FactionServers
	{
		const string Audit = Main + "tabbed/contents/FactionAudit/";
		const string Applicants = Audit + "dragList/panel/list/";

		void OpenAudit()
		{
			OpenFaction();
			OpenTab("入盟审核", Applicants + "item1/onLineLabel");
			// The online label can appear before the button's text is set. Waiting on "接受" ensures
			// the row can be used.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Applicants + "item1/manBtn/label") == "接受"));
		}

		// The log tab lists the faction's events with their time.
		[Fact]
		public void LogTabListsTheEvents()
		{
			const string list = Main + "tabbed/contents/FactionLog/dragList/panel/list/";
			OpenFaction();
			OpenTab("仙盟日志", list + "item1/timeLabel");
			Assert.Equal("Hero01创建了仙盟", Taps.Text(list + "item0/titleLabel"));
			Assert.Equal("碧瑶加入了仙盟", Taps.Text(list + "item1/titleLabel"));
			// The expected time is built from the same Unix seconds in local time, so the check
			// holds in any time zone.
			Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1700003600).LocalDateTime.ToString("MM-dd HH:mm"), Taps.Text(list + "item1/timeLabel"));
		}

		// The war tab tells of the hegemony from the config; its button opens the hegemony ranking.
		[Fact]
		public void WarTabTellsOfTheHegemony()
		{
			const string war = Main + "tabbed/contents/FactionWar/";
			OpenFaction();
			OpenTab("仙盟战", war + "hegemonyRankBtn/label");
			// The description is read from `FactionUtil.config`, so the check follows whatever the
			// config holds.
			Assert.Equal(FactionUtil.config["factionHegeDesc"].ToString(), Taps.Text(war + "hegeDesc"));
			Assert.Equal("仙盟争霸", Taps.Text(war + "defaultBoard7/gameObject"));
			GameServers.RunFrames(2);
			Taps.Click(war + "hegemonyRankBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("FactionHegemontRankWindow") != null));
		}

		// The audit tab lists the applications; accepting one asks for the list again.
		[Fact]
		public void AuditTabAcceptsAnApplication()
		{
			OpenAudit();
			Assert.Equal("陆雪琪", Taps.Text(Applicants + "item0/nameLabel"));
			Assert.Equal("38级", Taps.Text(Applicants + "item0/lvLabel"));
			Assert.Equal("1转35级", Taps.Text(Applicants + "item1/lvLabel"));
			Assert.Equal("在线", Taps.Text(Applicants + "item0/onLineLabel"));
			Assert.Equal("离线", Taps.Text(Applicants + "item1/onLineLabel"));
			Assert.NotNull(Taps.Find(Applicants + "item0/bg"));
			Assert.Equal("未开启自动接受", Taps.Text(Audit + "autoLabel"));

			// After accepting, the list comes back with one applicant. The second row disappears
			// and the first becomes 曾书书.
			servers.Reply(10100609, "[{\"id\": 50100609, \"body\": {\"1\": 1, \"2\": 1, \"3\": [{\"1\": 2002, \"2\": \"曾书书\", \"3\": 1035}]}}]");
			Taps.Click(Applicants + "item0/manBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Applicants + "item1") == null));
			Assert.Equal("曾书书", Taps.Text(Applicants + "item0/nameLabel"));
		}

		// Ignoring them all empties the list at once.
		[Fact]
		public void IgnoreAllEmptiesTheList()
		{
			OpenAudit();
			// This reply has no field 3, so the refreshed list is empty.
			servers.Reply(10100609, "[{\"id\": 50100609, \"body\": {\"1\": 1, \"2\": 1}}]");
			Taps.Click(Audit + "ignoreBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Applicants + "item0") == null));
		}

		// The leader sets auto-accept: closing the window sends the setting and the tab says it is on.
		[Fact]
		public void LeaderSetsAutoAccept()
		{
			bool sent = false;
			// This becomes true only when the reply to the auto-accept setting arrives.
			MsgUtil.addEventListener("50100611", evt => sent = true);
			OpenAudit();
			Taps.Click(Audit + "autoAcceptBtn");
			// Waiting for the close button's background means the window has finished building
			// before its controls are clicked.
			Assert.True(GameServers.RunUntil(() => Taps.Find("FactionAutoAcceptWindowPanel/frameGo/closeButton/Background") != null));
			Taps.Click("FactionAutoAcceptWindow/content/mycheckbox");
			Taps.Click("FactionAutoAcceptWindowPanel/frameGo/closeButton");
			Assert.True(GameServers.RunUntil(() => sent));
			Assert.Equal("已开启自动接受", Taps.Text(Audit + "autoLabel"));
			Assert.True(FactionUtil.isAutoAccept);
			// The test never sets 1000, so this threshold comes from the window or the reply.
			Assert.Equal(1000, FactionUtil.autoAcceptFighting);
		}

		// An assistant may audit but not set auto-accept.
		[Fact]
		public void AssistantMayNotSetAutoAccept()
		{
			// Field 4 is 30 instead of 0 and field 8 names another leader. The player can still
			// open the audit tab, but auto-accept is refused.
			servers.Reply(10100606, "[{\"id\": 50100606, \"body\": {\"1\": 7, \"2\": \"逍遥阁\", \"3\": 2, \"4\": 30, \"8\": \"碧瑶\", \"9\": 3}}]");
			OpenAudit();
			Taps.Click(Audit + "autoAcceptBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]只有盟主可以设置自动接受[-]"));
			Assert.Null(Taps.Find("FactionAutoAcceptWindow"));
		}
	}
}
