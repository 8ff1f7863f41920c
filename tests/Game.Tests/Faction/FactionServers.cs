using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Faction
{
	// The stand-in servers with the faction proxy registered again (the reset took its listeners) and a role of level 10
	// named as the leader in the shipped replies, without a faction until a reply says otherwise.
	public abstract class FactionServers : IDisposable
	{
		protected const string Main = "faction/content/mainPanel/";
		protected readonly GameServers servers = new GameServers();

		/// <summary>
		/// The servers are connected before the proxy is registered, and each test gets a fresh,
		/// empty faction record.
		/// </summary>
		protected FactionServers()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new FactionProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.nickname = "Hero01";
			PlayerData.getInstance().data.factionVo = new FactionVo();
		}

		/// <summary>
		/// Disconnects the servers this test made.
		/// </summary>
		public void Dispose() { servers.Dispose(); }

		// The faction window as the faction icon opens it for a member, with its info from the server.
		protected static void OpenFaction()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("faction"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "nameLabel") == "仙盟：逍遥阁"));
		}

		protected static void OpenTab(string title, string firstLabel)
		{
			// The tab is chosen by its title. The wait is on a label of its first content, so the
			// tab is filled before it returns.
			Taps.ClickText(title, "faction/content/mainPanel/tabbed/tabContent");
			Assert.True(GameServers.RunUntil(() => Taps.Find(firstLabel) != null));
		}
	}
}
