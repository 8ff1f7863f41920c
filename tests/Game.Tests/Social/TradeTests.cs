using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social
{
	// Trading with another player, from the side asked: the request comes as a HUD icon (80400241).
	[Collection("Engine")]
	public class TradeTests : IDisposable
	{
		const string Win = "Trade/content/";
		readonly GameServers servers = new GameServers();

		public TradeTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new TradeProxy());
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));

			// another player asks: the server pushes it (here in answer to a request of the test's own)
			servers.Reply(19900001, "[{\"id\": 80400241, \"body\": {\"1\": 8001, \"2\": \"林月如\"}}]");
			// A command sent only so the server has something to answer; the queued reply carries
			// the trade request push.
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("IconPanel/icon1") != null));
		}

		// the icon, tapped, asks whether to trade
		static void Asked()
		{
			Taps.Click("IconPanel/icon1");
			Assert.True(GameServers.RunUntil(() => Taps.Text("TradeRespondWindow/content/lblRequest") == "林月如请求与你交易"));
			// Tapping takes the icon away.
			Assert.Null(Taps.Find("IconPanel/icon1"));
			// Two frames before the window's buttons are tapped, so they respond.
			GameServers.RunFrames(2);
		}

		public void Dispose()
		{
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		// Accepting opens the trade; an item goes in through its detail, the other side's shows;
		// both locks let the trade through and it closes.
		[Fact]
		public void AcceptedTradeTakesItemsAndClosesWhenDone()
		{
			Asked();
			Taps.ClickText("接受", "TradeRespondWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblName1") == "正在与林月如交易"));
			// The trader's id comes from field "1" of the pushed request.
			Assert.Equal(8001L, TradeUtil.traderId);

			const string Bag = Win + "packContainer/dragList/panel/list/item0/";
			// Waits for the bag to show the 7 in its first cell before taking from it.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Bag + "cell0/count") == "7"));
			Taps.Click(Bag + "cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onPutIn") != null));
			// Two frames before tapping, so the detail's button responds.
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onPutIn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("PutInAndTakeOut/content/nameLabel") == "[00ff00]强化石[-]"));	// how many of the 7
			// Two frames before confirming, so the OK button responds.
			GameServers.RunFrames(2);
			Taps.Click("PutInAndTakeOut/content/okBtn");
			// The own side's first slot is filled once the item is in.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "gridGroup2/cell0").GetComponent<PackImage>().Value != null));

			Taps.ClickText("锁定", "Trade");
			// Locking brings the other side's items into view.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Win + "inviteeItems/cell0").GetComponent<PackImage>().Value != null));
			Assert.True(TradeUtil.isLock);
			Assert.Equal(2, Taps.Find("Trade").GetComponentsInChildren<UISprite>().Count(s => s.spriteName == "cellSelect"));	// both locked
			Taps.ClickText("交易", "Trade");
			Assert.True(GameServers.RunUntil(() => Taps.Find("Trade") == null));
			Assert.False(TradeUtil.inTrade);
		}

		// Refusing tells the server no and opens nothing; a refused answer of the server opens nothing either.
		[Fact]
		public void RefusedTradeOpensNothing()
		{
			Asked();
			// An answer of 0 to the refusal.
			servers.Reply(11402402, "[{\"id\": 51402402, \"body\": {\"1\": 0}}]");
			Taps.ClickText("拒绝", "TradeRespondWindow");
			// Twenty fixed frames are run because the check is that nothing opens, so there is
			// nothing to wait on.
			GameServers.RunFrames(20);
			Assert.Null(Taps.Find("TradeRespondWindow"));
			Assert.Null(Taps.Find("Trade"));
		}

		// A request the asker gave up takes its icon away (80400244).
		[Fact]
		public void ALapsedRequestTakesTheIconAway()
		{
			// Triggered like the request itself: a made-up command whose answer is the push.
			servers.Reply(19900002, "[{\"id\": 80400244}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900002));
			Assert.True(GameServers.RunUntil(() => Taps.Find("IconPanel/icon1") == null));
		}
	}
}
