using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 送花: the ranking window's flower button opens the choice of flowers; giving one (10101405) to the player chosen
	// in the ranking tells it was given and closes the choice.
	[Collection("Engine")]
	public class ChooseFlowerTests : IDisposable
	{
		const string Win = "chooseFlowerWindow/content/";
		readonly GameServers servers = new GameServers();

		public ChooseFlowerTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new RankingProxy());
			AppFacade.getInstance().RegisterProxy(new MarriageProxy());
			PlayerData.getInstance().data.lvl = 10;
			// the hero stands in the scene with its model loaded, as the game scene brings it in
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			GlobalVar.player.initBody();
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("ranking"));
			// A filled first row means the ranking's list arrived; the gift goes to the player the
			// ranking chose, checked as 200001 below.
			Assert.True(GameServers.RunUntil(() => Taps.Text("ranking/Model/dragList/panel/list/item0/NameLabel") == "剑圣"));
			GameServers.RunFrames(2);
			// The click goes to the child carrying UIButtonScale, not to hangBtnNormal itself.
			Taps.Click(Taps.Find("ranking/Model/hangBtnNormal").GetComponentInChildren<UIButtonScale>().gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "200001005/lblName") == "99朵玫瑰"));
			GameServers.RunFrames(2);
		}

		public void Dispose()
		{
			OperateAlert.getInstance().Dispose();
			if (Taps.Find("ranking/frameGo/closeButton") != null)
				Taps.Click("ranking/frameGo/closeButton");
			servers.Dispose();
		}

		// A refused gift (not enough gold) leaves the choice open and tells nothing; a given one tells it and closes it.
		[Fact]
		public void GivingAFlowerToTheRankedPlayerClosesTheChoice()
		{
			Assert.Equal("99元宝", Taps.Text(Win + "200001005/lblPrice"));
			Assert.Equal(200001L, MarryUtil.selectedUserId);
			bool answered = false;
			// Listening for the reply lets the refused case be checked once the answer is in,
			// since that answer changes nothing on screen.
			MsgUtil.addEventListener("50101405", evt => answered = true);
			// This reply carries an error, so the first gift is refused.
			servers.Reply(10101405, "[{\"id\": 50101405, \"error\": 5}]");
			Taps.Click(Win + "200001004/btnGive");
			Assert.True(GameServers.RunUntil(() => answered));
			// A few more frames, so that any close or notice following the reply would already
			// show.
			GameServers.RunFrames(3);
			Assert.NotNull(Taps.Find(Win + "200001004"));
			Assert.Null(Notice.Text());

			servers.Reply(10101405, "[{\"id\": 50101405}]");
			Taps.Click(Win + "200001005/btnGive");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]赠送成功[-]"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("chooseFlowerWindow") == null));
		}
	}
}
