using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityRewards
{
	[Collection("Engine")]
	public class RewardsTests : ActivityServers
	{
		const string Days = "LoginGiftWindow/content/dragList/panel/list/", Love = "LoveGift/content/", Levels = "LevelAward/content/dragList/panel/list/";

		// The login gift's icon (its check, 11400119) opens the seven days (11400117): the second is taken (11400118) and
		// keeps only its VIP part, which a role below the VIP type cannot take; the fourth day is not reached yet.
		[Fact]
		public void LoginGiftIconOpensTheSevenDaysAndTakesADay()
		{
			Taps.Click("activityIconPanel/logingift");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Days + "item1/mybutton/label") == "领取"));
			Assert.Equal("第2天", Taps.Text(Days + "item1/gameObject"));
			// The first day is already taken except for its VIP part, which this role cannot take.
			Assert.Equal("VIP领取", Taps.Text(Days + "item0/mybutton/label"));
			// The fourth day is not reached yet.
			Assert.False(Btn(Days + "item3/mybutton").enable);
			Taps.Click(Days + "item1/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Days + "item1/mybutton/label") == "VIP领取"));
			Assert.False(Btn(Days + "item1/mybutton").enable);
			Assert.Contains(2, LoginGiftDataCenter.drawDays);
		}

		// A role of the day's VIP type takes both parts at once; a gift to draw (draw_flag) opens the window by itself.
		[Fact]
		public void LoginGiftForVipAndDrawableOpensByItself()
		{
			PlayerData.getInstance().data.vipType = 101;
			servers.Reply(11400119, "[{\"id\": 51400119, \"body\": {\"1\": 1, \"2\": 1}}]");
			AppFacade.getInstance().RegisterProxy(new LoginGiftProxy());	// a first check again
			AppFacade.getInstance().SendNotification("sIsHaveLoginGift");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Days + "item1/mybutton/label") == "VIP领取"));
			Taps.Click(Days + "item1/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Days + "item1/mybutton/label") == "已领取"));
		}

		// The love gift's icon (pushed 81401805) shows the recharge against the target (11401806); reached, the gift is drawn
		// (11401807) and the next target shows; short of it, the button opens the recharge.
		[Fact]
		public void LoveGiftDrawsAndShowsTheNextTarget()
		{
			Taps.Click("activityIconPanel/loveGift");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Love + "gameObject") == "500"));
			// 600 has been recharged against a target of 500, so the gift can be drawn.
			Assert.Contains("[00ff00]当前充值额度：[-][00ff00]600/500[-]", Texts(Love));
			Assert.Contains("204000004", Sprites(Love + "itemImage02"));
			Taps.Click(Love + "btnDrawAward");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Love + "gameObject") == "1000"));
			// 600 is short of the next target of 1000, so the button reads 充值.
			Assert.Equal("充值", Taps.Text(Love + "btnDrawAward/label"));
			Taps.Click(Love + "btnDrawAward");
			Assert.True(GameServers.RunUntil(() => Taps.Find("PayWindow") != null));
		}

		// The reward panel's level award (its icon tipped by the push 81401406) lists the levels' awards (11401451); the
		// reached one is taken (11401452), the unreached one cannot be.
		[Fact]
		public void LevelAwardFromTheRewardPanelTakesTheReachedLevel()
		{
			Taps.Click("funcIconPanel/reward");
			// The tip sprite shows that the push 81401406 has come.
			Assert.True(GameServers.RunUntil(() => Taps.Find("AwardPanel/LevelAward/tipsSprite") != null));
			Taps.Click("AwardPanel/LevelAward");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Levels + "item1/tipsLabel") == "20级奖励"));
			Assert.Equal("1转5级奖励", Taps.Text(Levels + "item2/tipsLabel"));
			Assert.False(Btn(Levels + "item2/GetBtn").enable);
			GameServers.RunFrames(2);	// the cells' buttons start
			Taps.Click(Levels + "item1/GetBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Levels + "item1/GetBtn/label") == "已领取"));
			Assert.False(Btn(Levels + "item1/GetBtn").enable);
		}

		// The reward panel's download opens the background download (UpdateReBgWindow): with the resources down, a reward
		// that may be taken (11400123: 1) is taken (11400124, answered with the state 2).
		[Fact]
		public void DownloadRewardIsTakenOnceTheResourcesAreDown()
		{
			bool taken = false;
			MsgUtil.addEventListener("51400124", evt => taken = true);
			// A static the download window reads, set before the window opens so the resources
			// count as down.
			AutoUpdateUtil.isUpdatingBgOver = true;
			Taps.Click("funcIconPanel/reward");
			Taps.Click("AwardPanel/download");
			Assert.True(GameServers.RunUntil(() => Taps.Find("download/content/rewardBtn") != null && Btn("download/content/rewardBtn").enable));
			GameServers.RunFrames(2);
			Taps.Click("download/content/rewardBtn");
			Assert.True(GameServers.RunUntil(() => taken && Taps.Text("download/content/rewardBtn/label") == "已领取"));
			// The button's disabling is only checked five frames after the label turns.
			GameServers.RunFrames(5);
			Assert.False(Btn("download/content/rewardBtn").enable);
		}

		// The reward panel's sign-in (11401201) marks the days signed; today's is taken (11401202) and marked, another day's
		// item shows its detail.
		[Fact]
		public void SignInTakesTodayAndShowsAnotherDaysItem()
		{
			Taps.Click("funcIconPanel/reward");
			Taps.Click("AwardPanel/checkin");
			Assert.True(GameServers.RunUntil(() => Taps.Find("checkin/content/sign1/pinarello") != null));
			Assert.Null(Taps.Find("checkin/content/sign2/pinarello"));
			Assert.Contains("v2", Sprites("checkin/content/sign3"));	// the VIP double of the fourth day
			Taps.Click("checkin/content/sign2");
			Assert.True(GameServers.RunUntil(() => Taps.Find("checkin/content/sign2/pinarello") != null));
			Assert.Equal(3, WelfareUtil.currentIndex);
			Taps.Click("checkin/content/sign4/itemImage");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail") != null));
			Assert.Equal("204000004", ItemDetailUtil.vo.id);
		}

		// Taking a day's gift (11400118), drawing the love gift (11401807), taking a level's award (11401452) or signing in
		// (11401202): a refusal (an error code) changes nothing shown. Each window is closed before the HUD's next icon.
		[Fact]
		public void RefusedTakingsChangeNothing()
		{
			foreach (int id in new[] { 11400118, 11401807, 11401452, 11401202 })	// the shipped replies, with an error code
				servers.Reply(id, System.IO.File.ReadAllText(servers.Data + "/game/" + id + ".json").Replace("\"error\": 0", "\"error\": 1"));
			Taps.Click("activityIconPanel/logingift");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Days + "item1/mybutton/label") == "领取"));
			Refused(Days + "item1/mybutton", "51400118");
			Assert.Equal("领取", Taps.Text(Days + "item1/mybutton/label"));
			Close("LoginGiftWindow/content/closeBtn");
			Taps.Click("activityIconPanel/loveGift");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Love + "gameObject") == "500"));
			Refused(Love + "btnDrawAward", "51401806");
			Assert.Equal("500", Taps.Text(Love + "gameObject"));
			Close(Love + "closeBtn");
			Taps.Click("funcIconPanel/reward");
			Taps.Click("AwardPanel/LevelAward");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Levels + "item1/tipsLabel") == "20级奖励"));
			GameServers.RunFrames(2);
			Refused(Levels + "item1/GetBtn", "51401452");
			Assert.True(Btn(Levels + "item1/GetBtn").enable);
			Close("LevelAwardPanel/frameGo/closeButton");
			Taps.Click("funcIconPanel/reward");
			Taps.Click("AwardPanel/checkin");
			Assert.True(GameServers.RunUntil(() => Taps.Find("checkin/content/sign1/pinarello") != null));
			Refused("checkin/content/sign2", "51401202");
			Assert.Null(Taps.Find("checkin/content/sign2/pinarello"));
		}

		// taps and waits for the server's refusal
		static void Refused(string path, string reply)
		{
			bool refused = false;
			MsgUtil.addEventListener(reply, evt => refused = true);
			Taps.Click(path);
			Assert.True(GameServers.RunUntil(() => refused));
			GameServers.RunFrames(2);
		}

		/// <summary>
		/// The HUD's icons come back only once the window is gone, so this waits for them before
		/// the next icon is tapped.
		/// </summary>
		static void Close(string button)
		{
			Taps.Click(button);
			Assert.True(GameServers.RunUntil(() => MainPanel.isShowIconState));
		}
	}
}
