using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Fuben
{
	// The server tells the player's death with the push 80200107; the test has it answer a request.
	[Collection("Engine")]
	public class PlayerDeadTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public PlayerDeadTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			GlobalVar.player.isDead = false;
		}

		public void Dispose()
		{
			GlobalVar.player.isDead = false;
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		/// <summary>
		/// The scene is set before the push, so the window's text follows that scene. The reply is
		/// registered, two frames pass, and then the request goes out so the push comes as its
		/// answer.
		/// </summary>
		void Die(int sceneId, string push)
		{
			PlayerData.getInstance().data.sceneId = sceneId;
			servers.Reply(10400903, "[" + push + "]");
			GameServers.RunFrames(2);
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
		}

		// Outside dungeons the plain window counts down and revives at the revive point, which the server answers.
		[Fact]
		public void DeathOutsideDungeonsRevivesAtThePointWhenTheCountEnds()
		{
			// Body 1 is 2 here, and the first text seen says 1 second.
			Die(10100, "{\"id\": 80200107, \"body\": {\"1\": 2}}");
			Assert.True(GameServers.RunUntil(() => Taps.Text("PlayerDeadWindow/content/desLabel") == "你已死亡，1秒后在复活点复活"));
			Assert.True(GlobalVar.player.isDead);
			// When the count ends, the flag is cleared and the window goes.
			Assert.True(GameServers.RunUntil(() => !GlobalVar.player.isDead && Taps.Find("PlayerDeadWindow") == null));
		}

		// In a dungeon the killer's name shows; reviving in place without the revive pill offers to buy one.
		[Fact]
		public void DungeonDeathNamesTheKillerAndOffersToBuyThePill()
		{
			// The killer's push comes before the death push, so the window has the name. Body 1 of
			// 10 first reads as 9 seconds.
			Die(20301, "{\"id\": 80401102, \"body\": {\"1\": \"青云子\"}}, {\"id\": 80200107, \"body\": {\"1\": 10, \"2\": 3}}");
			Assert.True(GameServers.RunUntil(() => Taps.Text("PlayerDeadWindow/content/desLabel") == "你被青云子击杀了,，9秒后在复活点复活"));
			GameServers.RunFrames(2);
			Taps.Click("PlayerDeadWindow/revialBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel") == "复活丹不足，花10元宝购买并使用？"));
			// buying and using it has no answer of its own: the stand-in echoes the request, so the test hears it went out
			bool bought = false;
			// The reply and the listener are set before the click, so the request is heard.
			servers.Reply(10400907, "[{\"id\": 10400907}]");
			MsgUtil.addEventListener("10400907", evt => bought = true);
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => bought));
		}
	}
}
