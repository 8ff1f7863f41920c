using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityRewards
{
	[Collection("Engine")]
	public class ChargeAndFundTests : ActivityServers
	{
		// The first-charge icon opens its window with the gift (11400121); taking it (11400122) closes the window and the
		// function, and the icon makes way for the fund's.
		[Fact]
		public void FirstChargeIconShowsTheGiftAndTakesIt()
		{
			// While the first charge is open, the fund's icon is not there.
			Assert.Null(Taps.Find("fund"));
			Taps.Click("theFirstCharge");
			Assert.True(GameServers.RunUntil(() => ToolImage(Charge + "equipImage1") != null));
			Assert.Equal("200000001", ToolImage(Charge + "equipImage1").id);
			Assert.Equal(10, ToolImage(Charge + "equipImage1").counts);
			Taps.Click("getBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("FirstCharge") == null && Taps.Find("fund") != null));
			Assert.False(MainWinUtil.IsOpenedFunction("FirstCharge"));
		}

		// Before a charge (has_award 0) the button takes nothing; the gold changing asks again (now there is a gift), and an
		// award the server refuses leaves the window and the first charge open.
		[Fact]
		public void FirstChargeTakesOnlyAnAwardThereAndAccepted()
		{
			servers.Reply(11400121, "[{\"id\": 51400121, \"body\": {\"1\": 0, \"2\": [{\"1\": 101110001}], \"3\": {\"1\": 101110001}}}]");
			Taps.Click("theFirstCharge");
			Assert.True(GameServers.RunUntil(() => ToolImage(Charge + "equipImage0") != null));
			Taps.Click("getBtn");
			// The window is still open a second later, because with nothing to take the button
			// closes nothing.
			Assert.False(GameServers.RunUntil(() => Taps.Find("FirstCharge") == null, 1000));
			// Both replies are set before the gold changes. The award is refused, and the new gift
			// list has a second item, so equipImage1 appears.
			servers.Reply(11400122, "[{\"id\": 51400122, \"error\": 1}]");
			servers.Reply(11400121, "[{\"id\": 51400121, \"body\": {\"1\": 1, \"2\": [{\"1\": 101110001}, {\"1\": 200000001, \"3\": 3}], \"3\": {\"1\": 101110001}}}]");
			AppFacade.getInstance().SendNotification("updateGold");
			Assert.True(GameServers.RunUntil(() => ToolImage(Charge + "equipImage1") != null));
			Taps.Click("getBtn");
			Assert.False(GameServers.RunUntil(() => Taps.Find("FirstCharge") == null, 1000));
			Assert.True(MainWinUtil.IsOpenedFunction("FirstCharge"));
		}

		// The fund window (opened by the fund's icon) shows the week and month funds (11400006); the week's award taken
		// (11400005) asks again and shows it taken.
		[Fact]
		public void FundShowsTheCardsAndTakesTheWeeksAward()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FundWindow"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("WeekView/PriceLabel") == "6元"));
			Assert.Equal("剩余领取5次", Taps.Text("WeekView/LeftTimeLabel"));
			Assert.Equal("累计充值20/30元", Taps.Text("MonthView/LeftTimeLabel"));
			Assert.Equal("领取", Btn("WeekView/Button").getText());
			// Set after the window is filled, so only the request made after the taking gets it.
			servers.Reply(11400006, "[{\"id\": 51400006, \"body\": {\"1\": [2, 0], \"2\": [4, 0], \"3\": [6, 30], \"4\": 20}}]");
			GameServers.RunFrames(2);
			Taps.Click("WeekView/Button");
			Assert.True(GameServers.RunUntil(() => Taps.Text("WeekView/LeftTimeLabel") == "剩余领取4次"));
			Assert.Equal("已领取", Btn("WeekView/Button").getText());
			Assert.False(Btn("WeekView/Button").enable);
			// getAwardTimes drops to 0 once the week's award is taken.
			Assert.Equal(0, FundUtil.getAwardTimes);
		}

		// The last award of a fund warns that the card ends; a fund not bought goes to recharge.
		[Fact]
		public void FundsLastAwardWarnsAndAFundNotBoughtGoesToRecharge()
		{
			servers.Reply(11400006, "[{\"id\": 51400006, \"body\": {\"1\": [1, 0], \"2\": [1, 0], \"3\": [6, 30], \"4\": 20}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FundWindow"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("WeekView/LeftTimeLabel") == "剩余领取1次"));
			GameServers.RunFrames(2);
			Taps.Click("WeekView/Button");
			Assert.True(GameServers.RunUntil(() => Taps.Find("CardEndTip") != null));
			Taps.Click("MonthView/Button");
			Assert.True(GameServers.RunUntil(() => Taps.Find("PayWindow") != null));
		}

		const string Charge = "itemList/";

		/// <summary>
		/// Returns null while the cell is missing, so it can sit in a RunUntil condition.
		/// </summary>
		static ToolVO ToolImage(string path)
		{
			UnityEngine.GameObject go = Taps.Find(path);
			return go == null ? null : go.GetComponent<ToolImage>().Value as ToolVO;
		}
	}
}
