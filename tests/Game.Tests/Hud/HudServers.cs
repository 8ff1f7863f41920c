using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;

namespace Game.Tests.Hud
{
	// The stand-in servers and the main HUD as the game scene builds it (MainPanel, then GameLoader's panels), for a role
	// of level 10 in the main city; the proxies of the HUD registered again (the reset took their listeners).
	public abstract class HudServers : IDisposable
	{
		/// <summary>
		/// Each test gets the servers, a level 10 role with no exp, and the main city 10100 as its
		/// scene.
		/// </summary>
		protected readonly GameServers servers = new GameServers();

		protected HudServers()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new BuffProxy());
			AppFacade.getInstance().RegisterProxy(new SettingProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.exp = 0;
			PlayerData.getInstance().data.sceneId = 10100;
		}

		/// <summary>
		/// The main panel goes under the main UI root, and two frames pass while its panels are
		/// built.
		/// </summary>
		protected static void OpenHud()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			GameServers.RunFrames(2);
		}

		public virtual void Dispose() { servers.Dispose(); }
	}
}
