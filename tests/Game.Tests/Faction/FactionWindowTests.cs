/*
 * Checks the faction window's header info, leaving, manifesto editing and recruiting. The default
 * replies name the player "Hero01" as leader. `Member` is an info reply that names someone else as
 * leader, so that the leave test can switch the player to a plain member mid-test by replying with
 * it and sending "sMyFactionInfo". Each test opens the window through `OpenFaction` or the bottom
 * bar icon and waits on labels, notices or a reply listener.
 */
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class FactionWindowTests : FactionServers
	{
		/// <summary>
		/// Field 8 is shown as the leader's name, here 碧瑶 rather than the player.
		/// </summary>
		const string Member = "[{\"id\": 50100606, \"body\": {\"1\": 7, \"2\": \"逍遥阁\", \"3\": 2, \"4\": 0, \"7\": 4, \"8\": \"碧瑶\", \"9\": 3}}]";

		// In a faction the bottom bar's faction icon opens the faction window with the faction's info.
		[Fact]
		public void FactionIconWithAFactionOpensItsWindow()
		{
			servers.Reply(10100601, "[{\"id\": 50100601, \"body\": {\"1\": 7}}]");
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpFaction");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "nameLabel") == "仙盟：逍遥阁"));
			Assert.Equal("盟主：Hero01", Taps.Text(Main + "leaderNameLabel"));
			Assert.Equal("人数：3/25", Taps.Text(Main + "countLabel"));
			Assert.Equal("排名：4", Taps.Text(Main + "rankLabel"));
			Assert.Equal("同心协力，共闯仙途", Taps.Text(Main + "container/content/introLabel"));
			// Level 2 and the 250 experience to level 3 come from the reply and config, not from
			// this test.
			Assert.Equal("仙盟等级：2级，还需250经验升到3级", Taps.Text(Main + "tabbed/contents/HallPanel/lvlTipsLabel"));
			Assert.Null(Taps.Find("factionListWindow"));
		}

		// The leader may not leave; a member leaves after the confirmation and the window closes.
		[Fact]
		public void LeaderMayNotLeaveAMemberLeaves()
		{
			OpenFaction();
			Taps.Click(Main + "exitFactionBtn");
			// The default info has the player as leader, so leaving is refused with this notice.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]盟主不能退出仙盟，请先转让盟主[-]"));

			servers.Reply(10100606, Member);
			// Replaying the info request refreshes the open window in place. The leader label then
			// shows the new name.
			AppFacade.getInstance().SendNotification("sMyFactionInfo");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "leaderNameLabel") == "盟主：碧瑶"));
			Taps.Click(Main + "exitFactionBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "确定退出仙盟吗？"));
			// These frames let the alert finish opening before its button is clicked.
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("faction") == null));
			Assert.False(PlayerData.getInstance().data.factionVo.hasFaction);
		}

		// The leader edits the manifesto in place; an empty one is refused.
		[Fact]
		public void LeaderEditsTheManifesto()
		{
			bool saved = false;
			MsgUtil.addEventListener("50100616", evt => saved = true);
			OpenFaction();
			Taps.Click(Main + "container/content");
			// The edit button becomes usable only after the manifesto area is tapped.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Main + "editIntroBtn").GetComponent<Button>().enable));
			UIInput input = Taps.Find(Main + "introInput").GetComponent<UIInput>();
			input.value = "";
			Taps.Click(Main + "editIntroBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]仙盟宣言不能为空[-]"));

			input.Insert("齐心");
			Taps.Click(Main + "editIntroBtn");
			Assert.True(GameServers.RunUntil(() => saved));
			Assert.Equal("齐心", Taps.Text(Main + "container/content/introLabel"));
			Assert.Null(Taps.Find(Main + "introInput"));
			Assert.Equal("齐心", PlayerData.getInstance().data.factionVo.intro);
		}

		// Only the leader has "recruit"; once sent it waits out the cool-down the server gives.
		[Fact]
		public void LeaderRecruits()
		{
			OpenFaction();
			GameServers.RunFrames(2);
			Taps.Click(Main + "recruitingBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]招募信息已发布[-]"));
			Assert.False(Taps.Find(Main + "recruitingBtn").GetComponent<Button>().enable);
			// 600 is the cool-down from the server's reply. The test never sets it.
			Assert.Equal(600, PlayerData.getInstance().data.factionVo.leftRecruitTime);
		}
	}
}
