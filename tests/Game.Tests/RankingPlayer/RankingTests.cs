using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.RankingPlayer
{
	[Collection("Engine")]
	public class RankingTests : IDisposable
	{
		/// <summary>
		/// Paths are under the ranking window: the place list and the list of ranking types.
		/// </summary>
		const string Win = "ranking/Model/", List = Win + "dragList/panel/list/", Types = Win + "titleDragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public RankingTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new RankingProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.nickname = "Hero01";
		}

		public void Dispose()
		{
			// The window is closed only if it is still up, since a test may have left another
			// window in its place.
			if (Taps.Find("rankingPanel/frameGo/closeButton") != null)
				Taps.Click("rankingPanel/frameGo/closeButton");	// the window's destroy forgets what was chosen
			servers.Dispose();
		}

		// The rank icon of the socialize panel opens the ranking window on the first list, with the hero's own place.
		static void Open()
		{
			// the hero stands in the scene with its model loaded, as the game scene brings it in
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			GlobalVar.player.initBody();
			// The window shows the first place's model, which needs the hero's own model loaded
			// first.
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpSocialize");
			Taps.Click("SocializePanel/rank");
			// This waits for both replies: the first list's places and the list of types.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item0/NameLabel") == "剑圣" && Taps.Text(Types + "item1/gameObject") == "等级榜"));
		}

		static bool Chosen(string item)
		{
			return Taps.Find(List + item + "/SelectSprite") != null;
		}

		// The window's tab list holds the ranking (the switch is on in this build) and the achievements: a tab opens its
		// window, with its title, in place of the one it came from.
		[Fact]
		public void TabsSwitchBetweenTheRankingAndTheAchievements()
		{
			Open();
			Assert.Equal("排行榜", Taps.Text("rankingPanel/frameGo/titleLabel"));
			// The condition never holds, so the full 600 passes; the false result is ignored on
			// purpose.
			GameServers.RunUntil(() => false, 600);	// the tab list takes a click half a second after the last one
			Taps.Click("ranking/Model/ButtonList/content/achievement");
			Assert.True(GameServers.RunUntil(() => Taps.Find("achievement/content/ButtonList") != null && Taps.Find("rankingPanel") == null));
			Assert.Equal("成就", Taps.Text("achievementPanel/frameGo/titleLabel"));
			GameServers.RunUntil(() => false, 600);
			Taps.Click("achievement/content/ButtonList/content/ranking");
			Assert.True(GameServers.RunUntil(() => Taps.Find("ranking/Model/ButtonList") != null && Taps.Find("achievementPanel") == null));
		}

		// The first place is chosen and its model shown; the list shows places, names and values under the list's title.
		[Fact]
		public void RankIconOpensTheFirstListAndTheModelOfTheFirst()
		{
			Open();
			Assert.Equal("战斗力", Taps.Text(Win + "TitleLabel"));
			Assert.Equal("2", Taps.Text(List + "item1/HangLabel"));
			Assert.Equal("87000", Taps.Text(List + "item1/ValueLabel"));
			// The hero's own place is shown apart from the list.
			Assert.Equal("3", Taps.Text(Win + "gameObject/HangLabel"));
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "rotationPlayer/0") != null));
			Assert.True(Chosen("item0"));
			Assert.Equal("送花", Taps.Text(Win + "hangBtnNormal/gameObject"));
		}

		// Choosing another place moves the choice and asks for its model (a mount here: the flower and friend buttons hide);
		// a list with nothing on it says so and clears the window, and the hero is not on it.
		[Fact]
		public void ChoosingAPlaceOrAnotherList()
		{
			Open();
			// This reply answers the model request for the chosen place.
			servers.Reply(10100702, "[{\"id\": 50100702, \"body\": {\"1\": 4, \"14\": 600000001}}]");
			Taps.Click(List + "item1");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "hangBtnNormal") == null));
			Assert.True(Chosen("item1"));
			Assert.False(Chosen("item0"));

			// The reply for the second type holds no places.
			servers.Reply(10100701, "[{\"id\": 50100701, \"body\": {\"1\": 2, \"2\": 1}}]");
			Taps.Click(Types + "item1");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]没有找到符合条件的物品[-]"));
			Assert.Null(Taps.Find(List + "item0"));
			Assert.Equal("未上榜", Taps.Text(Win + "gameObject/HangLabel"));
		}

		// Scrolling to the end asks for the next page, added below; a refusal (error code) leaves the list as it was.
		[Fact]
		public void NextPageIsAddedARefusalChangesNothing()
		{
			Open();
			// The next page holds one entry at place 4, which lands as item3 below the three
			// already shown.
			servers.Reply(10100701, "[{\"id\": 50100701, \"body\": {\"1\": 1, \"2\": 2, \"3\": [{\"1\": 4, \"3\": 200004, \"4\": \"碧瑶\", \"5\": 4000}]}}]");
			// The end-of-scroll handler is called directly rather than by scrolling the list.
			RankingWindow.instance.SendMessage("newDataCallBack");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item3/NameLabel") == "碧瑶"));
			Assert.Equal("剑圣", Taps.Text(List + "item0/NameLabel"));

			// This refusal for another list must leave both the page and the title as they were.
			servers.Reply(10100701, "[{\"id\": 50100701, \"error\": 3, \"body\": {\"1\": 2, \"2\": 1}}]");
			Taps.Click(Types + "item1");
			GameServers.RunFrames(20);
			Assert.Equal("碧瑶", Taps.Text(List + "item3/NameLabel"));
			Assert.Equal("战斗力", Taps.Text(Win + "TitleLabel"));
		}
	}
}
