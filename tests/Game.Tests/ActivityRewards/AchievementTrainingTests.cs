using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityRewards
{
	[Collection("Engine")]
	public class AchievementTrainingTests : ActivityServers
	{
		const string List = "achievement/content/achieveList/panel/list/";

		// The play panel's achievement icon opens the achievements (11401101), the first category with an award to take
		// shown first; taking it (11401102) asks again. Another category's ball lists its own.
		[Fact]
		public void AchievementFromThePlayPanelTakesAnAward()
		{
			Taps.Click("funcIconPanel/playFun");
			Taps.Click("PlayFunPanel/achievement");
			// Waits on the second row's label, which is filled together with the list.
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item1/GetBtn/label") == "已领取"));
			Assert.Equal("小有所成", Taps.Text(List + "item0/lblName"));
			Assert.Equal("30/30", Taps.Text(List + "item0/lblProgress"));
			Assert.Equal("当前\n30", Taps.Text("achievement/content/currproText"));
			// Set only once the window is shown, so just the request made after the taking gets
			// it: field 1 of 40 reads 当前\n40.
			servers.Reply(11401101, "[{\"id\": 51401101, \"body\": {\"1\": 40, \"2\": [{\"1\": 101001, \"2\": 101000, \"3\": 1, \"4\": 2}, {\"1\": 101002, \"2\": 101000, \"3\": 1, \"4\": 2}]}}]");
			GameServers.RunFrames(2);
			Taps.Click(List + "item0/GetBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("achievement/content/currproText") == "当前\n40" && Taps.Text(List + "item0/GetBtn/label") == "已领取"));
			Taps.Click("BallPanel/Grid/Cell1");
			// The other category has none of these awards, so its list is empty.
			Assert.True(GameServers.RunUntil(() => Taps.Find(List + "item0") == null));
		}

		// The player window's tab opens the training (11402205): qi and the clouds; a practice (11402201) or a directed one (11402202) gathers clouds,
		// gathering them in (11402203) turns them into qi.
		[Fact]
		public void TrainingTabPractisesAndGathersQi()
		{
			OpenTraining();
			Assert.Equal("灵气：100", Taps.Text("lblLingqi"));
			Assert.Equal("仙气：5", Taps.Text("lblXianqi"));
			GameServers.RunFrames(2);
			Taps.Click("btnYungong");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLeftTimes") == "剩余运功次数：2"));
			Taps.Click("btnDirect");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLeftTimes") == "剩余运功次数：1"));
			Taps.Click("btnShougong");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLingqi") == "灵气：160"));
			Assert.Equal("仙气：9", Taps.Text("lblXianqi"));
		}

		// The training's exchange window turns five lingqi a xianqi (11402204) and closes; with less than five it offers none
		// and asks for a number.
		[Fact]
		public void ExchangeWindowTurnsLingqiIntoXianqi()
		{
			OpenTraining();
			Taps.Click("flyUpWindow/content/btnExchange");
			Assert.True(GameServers.RunUntil(() => Taps.Text("ExchangeWindow/content/lblLingqiExchange") == "灵气：5"));
			GameServers.RunFrames(2);
			Taps.Click("ExchangeWindow/content/btnExchange");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblXianqi") == "仙气：17"));
			Assert.Equal("灵气：60", Taps.Text("lblLingqi"));
			Assert.Null(Taps.Find("ExchangeWindow"));

			// Lingqi is 4, under the five one xianqi costs, so the exchange offers none.
			servers.Reply(11402205, "[{\"id\": 51402205, \"body\": {\"1\": 4, \"2\": 5, \"3\": 3}}]");
			AppFacade.getInstance().SendNotification("sTrainingInfo");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLingqi") == "灵气：4"));
			Taps.Click("flyUpWindow/content/btnExchange");
			Assert.True(GameServers.RunUntil(() => Taps.Find("ExchangeWindow/content/btnExchange") != null));
			GameServers.RunFrames(2);
			Taps.Click("ExchangeWindow/content/btnExchange");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请输入兑换数量[-]"));
			Assert.NotNull(Taps.Find("ExchangeWindow"));
		}

		/// <summary>
		/// Opens the training through ExpPanel's role button and the flyUpWindow tab, and is done
		/// once 3 practices left show.
		/// </summary>
		static void OpenTraining()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpRole");
			Assert.True(GameServers.RunUntil(() => Taps.Find("ButtonList/content/flyUpWindow") != null));
			System.Threading.Thread.Sleep(500);	// the tabs take no click within half a second of the last
			GameServers.RunFrames(2);
			Taps.Click("ButtonList/content/flyUpWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblLeftTimes") == "剩余运功次数：3"));
			GameServers.RunFrames(2);
		}
	}
}
