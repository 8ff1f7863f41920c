using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class FactionListTests : FactionServers
	{
		const string List = "factionListWindow/dragList/panel/list/";

		static void OpenList()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpFaction");
			// Waiting on the third row's label means all three factions are in before anything is
			// read.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item2/inBtn/label") == "申请"));
		}

		// Without a faction the bottom bar's faction icon asks the server, then opens the list of factions.
		[Fact]
		public void FactionIconWithoutAFactionListsTheFactions()
		{
			OpenList();
			Assert.Equal("1", Taps.Text(List + "item0/indexLabel"));
			Assert.Equal("青云门", Taps.Text(List + "item0/nameLabel"));
			Assert.Equal("云中子", Taps.Text(List + "item0/leaderNameLabel"));
			Assert.Equal("28/40", Taps.Text(List + "item0/countLabel"));
			Assert.Equal("320000", Taps.Text(List + "item0/fightingLabel"));
			Assert.Equal("申请", Taps.Text(List + "item0/inBtn/label"));
			Assert.Equal("已申请", Taps.Text(List + "item1/inBtn/label"));
			// The third faction is closed, so its button cannot be pressed.
			Assert.False(Taps.Find(List + "item2/inBtn").GetComponent<Button>().enable);
		}

		// "Only those I can apply to" drops the closed faction; applying to all marks every open one applied.
		[Fact]
		public void OnlyOpenFactionsAndApplyToAll()
		{
			OpenList();
			Taps.Click("factionListWindow/mycheckbox");
			GameServers.RunFrames(2);
			// With the closed faction dropped, the rows close up and only two remain.
			Assert.Null(Taps.Find(List + "item2"));
			Assert.Equal("天音寺", Taps.Text(List + "item1/nameLabel"));

			Taps.Click("factionListWindow/applyBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item0/inBtn/label") == "已申请"));
			Assert.Equal("已申请", Taps.Text(List + "item1/inBtn/label"));
		}

		// An item's button applies, a second press takes the application back.
		[Fact]
		public void ItemAppliesAndCancels()
		{
			bool cancelled = false;
			// The listener hears the cancel reply. Its arrival shows a second press sent a cancel.
			MsgUtil.addEventListener("50100604", evt => cancelled = true);
			OpenList();
			Taps.Click(List + "item0/inBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item0/inBtn/label") == "已申请"));
			Taps.Click(List + "item0/inBtn");
			Assert.True(GameServers.RunUntil(() => cancelled));
			Assert.Equal("申请", Taps.Text(List + "item0/inBtn/label"));
		}

		// A faction that accepts at once: the list goes and the faction window opens.
		[Fact]
		public void AcceptedAtOnceOpensTheFaction()
		{
			// Field 1 = 1 means the application was accepted at once.
			servers.Reply(10100603, "[{\"id\": 50100603, \"body\": {\"1\": 1}}]");
			OpenList();
			Taps.Click(List + "item0/inBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "nameLabel") == "仙盟：逍遥阁"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionListWindow") == null));	// it shrinks away
			Assert.True(PlayerData.getInstance().data.factionVo.hasFaction);
		}

		// In a faction, "other factions" lists them all, one's own in green.
		[Fact]
		public void OtherFactionsFromTheFactionWindow()
		{
			// One's own faction (逍遥阁, 3 members) is second. The reply carries no cap, so the 25 in
			// "3/25" comes from the client, as in the faction window.
			servers.Reply(10100602, "[{\"id\": 50100602, \"body\": {\"1\": 1, \"2\": 1, \"3\": [{\"1\": 1, \"2\": 11, \"3\": \"青云门\", \"4\": 5, \"5\": 320000, \"6\": \"云中子\", \"7\": 28}, {\"1\": 4, \"2\": 7, \"3\": \"逍遥阁\", \"4\": 2, \"5\": 90000, \"6\": \"Hero01\", \"7\": 3}]}}]");
			OpenFaction();
			Taps.Click(Main + "otherFactionBtn");
			const string others = "OtherFactionListWindow/dragList/panel/list/";
			Assert.True(GameServers.RunUntil(() => Taps.Text(others + "item1/nameLabel") == "逍遥阁"));
			Assert.Equal("3/25", Taps.Text(others + "item1/countLabel"));
			Assert.Equal(Color.green, Taps.Find(others + "item1/nameLabel").GetComponent<UILabel>().color);
			Assert.Equal(Color.white, Taps.Find(others + "item0/nameLabel").GetComponent<UILabel>().color);
		}

		// The list of factions one may enter, one's own in green: entering one closes it.
		[Fact]
		public void FactionsToEnterAndEnteringOne()
		{
			// Index 7 is what marks a row as one's own faction here.
			PlayerData.getInstance().data.factionVo.index = 7;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionListPopup"));
			const string list = "factionListPopup/dragList/panel/list/";
			// The row's labels in order: rank, name, level, fighting power, button.
			Assert.True(GameServers.RunUntil(() => Texts(list + "item1") == "2 逍遥阁 2 90000 进入"));
			Assert.Equal("1 青云门 5 320000 进入", Texts(list + "item0"));
			// This list colours one's own row (0, 190, 0), not Color.green as the other list does.
			Assert.Equal(new Color32(0, 190, 0, 255), (Color32)Taps.Find(list + "item1").GetComponentInChildren<UILabel>().color);

			Taps.Click(list + "item0/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionListPopup") == null));
		}

		static string Texts(string path)
		{
			GameObject go = Taps.Find(path);
			// Null when the row is missing, so RunUntil can poll before the list fills.
			return go == null ? null : string.Join(" ", System.Array.ConvertAll(go.GetComponentsInChildren<UILabel>(), l => l.text));
		}
	}
}
