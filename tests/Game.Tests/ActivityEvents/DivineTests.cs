using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 占卜 ("divine"): the items on the panel, times and costs (10401801); a divination (10401802) marks the item won,
	// alerts it and pushes the record (80401801); refreshing (10401804) asks the panel again.
	[Collection("Engine")]
	public class DivineTests : IDisposable
	{
		const string Win = "divine/content/";
		readonly GameServers servers = new GameServers();

		public DivineTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new DivineProxy());
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("divine"));
			// The panel's first answer gives 3 of 10 times left; the divination below takes it to
			// 2.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "lblTimes") == "剩余次数：3/10  VIP免费次数：1"));
		}

		public void Dispose()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("divine", -1));
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		static bool Owned(int item)
		{
			// An item counts as won while its ownMark child is found.
			return Taps.Find(Win + "items/item" + item + "/ownMark") != null;
		}

		[Fact]
		public void DivinationMarksTheItemWonAndRecordsIt()
		{
			Assert.Equal("20元宝", Taps.Text(Win + "lblCostDivine"));
			Assert.Equal("60元宝", Taps.Text(Win + "lblCostDivineAll"));
			// Item 0 starts owned and item 2 does not, so the mark appearing on item 2 shows the
			// divination's result.
			Assert.True(Owned(0));
			Assert.False(Owned(2));

			Taps.Click(Win + "btnDivine");
			Assert.True(GameServers.RunUntil(() => Owned(2)));
			Assert.Equal("剩余次数：2/10  VIP免费次数：1", Taps.Text(Win + "lblTimes"));
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]获得仙盟礼包*1[-]"));
			Assert.StartsWith("林月如开出了", Taps.Text(Win + "lblRecord"));
		}

		// With no times left a divination is refused before it is sent; refreshing shows the server's new panel.
		[Fact]
		public void RefreshShowsTheNewPanelAndNoTimesLeftRefuses()
		{
			// Refreshing asks the panel again with 10401801, so this panel is what shows: one
			// item, no times left.
			servers.Reply(10401801, "[{\"id\": 50401801, \"body\": {\"2\": [{\"1\": 110030001, \"2\": 5}], \"5\": 10}}]");
			Taps.Click(Win + "btnRefresh");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "lblTimes") == "剩余次数：0/10  VIP免费次数：0"));
			Assert.Null(Taps.Find(Win + "items/item1"));
			Assert.False(Owned(0));

			Taps.Click(Win + "btnDivine");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]占卜次数已用完[-]"));
		}
	}
}
