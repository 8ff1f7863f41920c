using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class FactionListTests : IDisposable
	{
		const string List = "factionListWindow/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public FactionListTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new FactionProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.factionVo = new FactionVo();
		}

		public void Dispose() { servers.Dispose(); }

		// Without a faction the bottom bar's faction icon asks the server, then opens the list of factions.
		[Fact]
		public void FactionIconWithoutAFactionListsTheFactions()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpFaction");
			Assert.True(GameServers.RunUntil(() => Taps.Text(List + "item2/inBtn/label") == "申请"));
			Assert.Equal("1", Taps.Text(List + "item0/indexLabel"));
			Assert.Equal("青云门", Taps.Text(List + "item0/nameLabel"));
			Assert.Equal("云中子", Taps.Text(List + "item0/leaderNameLabel"));
			Assert.Equal("28/40", Taps.Text(List + "item0/countLabel"));
			Assert.Equal("320000", Taps.Text(List + "item0/fightingLabel"));
			Assert.Equal("申请", Taps.Text(List + "item0/inBtn/label"));
			Assert.Equal("已申请", Taps.Text(List + "item1/inBtn/label"));
		}
	}
}
