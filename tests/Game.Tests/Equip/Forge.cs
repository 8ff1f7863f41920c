using System.IO;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Equip
{
	// The equipment windows' common ground: the stand-in servers with the bag of 10100301.equip.json (jewels, materials,
	// bag equipment, mount equipment) and the worn weapon and clothes, the proxies registered as at start-up, and the
	// forge window opened from the bottom bar's forge icon, then a page of its tab list.
	static class Forge
	{
		/// <summary>
		/// Each test class takes its servers from here and hands them to Stop in Dispose.
		/// </summary>
		public static GameServers Start()
		{
			GameServers servers = new GameServers();
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (and once only:
			// start-up here registers its own)
			AppFacade f = AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			f.RegisterProxy(new PackProxy());
			f.RegisterProxy(new EquipWashProxy());
			f.RegisterProxy(new IntensifyProxy());
			f.RegisterProxy(new UpgradeEquipProxy());
			f.RegisterProxy(new ToOrangeProxy());
			f.RegisterProxy(new InlayProxy());
			f.RegisterProxy(new QuenchingProxy());
			f.RegisterProxy(new CompoundProxy());
			f.RegisterProxy(new MountEquipProxy());
			// The level is set before the bag is asked for.
			PlayerData.getInstance().data.lvl = 30;
			// The reply must be in place before "sGetPackInfo" asks for it.
			servers.Reply(10100301, File.ReadAllText(Path.Combine(servers.Data, "game", "10100301.equip.json")));
			// an earlier test's worn equipment would pass the wait below before this bag's comes
			PlayerInfoUtil.equipList.Clear();
			f.SendNotification("sGetPackInfo", 2);
			// 25 bag entries and 2 worn pieces mean the bag's reply has been taken in.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25 && PlayerInfoUtil.equipList.Count == 2));
			return servers;
		}

		public static void Stop(GameServers servers)
		{
			// the reset drops the windows without their destroy: take their mediators and the chosen cell with them
			foreach (string name in new[] { IntensifyMediator.NAME, UpgradeEquipMediator.NAME, ToOrangeMediator.NAME, EquipWashMediator.NAME,
				InlayMediator.NAME, QuenchingMediator.NAME, MECompoundMediator.NAME })
				AppFacade.getInstance().RemoveMediator(name);
			// -1 means no cell is chosen.
			PlayerEquipBase.selectCell = null;
			PlayerEquipBase.selectIndex = -1;
			OperateAlert.getInstance().Dispose();	// notices still queued would hold back the next test's
			servers.Dispose();
		}

		// The forge icon opens the intensify page; tab, if given, is another page of its tab list.
		public static void Open(string tab = null)
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpEquip");
			// The material text is set once the intensify page has its data.
			Assert.True(GameServers.RunUntil(() => Taps.Text("equipintensify/content/materialText") != null));
			if (tab == null)
				return;
			// the tab list takes a click half a second after the last one
			GameServers.RunUntil(() => false, 600);
			Taps.Click("ButtonList/content/" + tab);
			// the page opens and the intensify page closes
			Assert.True(GameServers.RunUntil(() => Taps.Find(tab + "/content") != null && Taps.Find("equipintensifyPanel") == null));
			// a page's buttons, like the tab list, take a click some time after the last one
			GameServers.RunUntil(() => false, 600);
		}

		// A button listens from its first frame on.
		public static void Press(string path)
		{
			Assert.True(GameServers.RunUntil(() => Taps.Find(path) != null));
			// Two frames after it appears, the button is sure to listen.
			GameServers.RunFrames(2);
			Taps.Click(path);
		}

		// Confirms the alert showing the text.
		public static void Confirm(string text)
		{
			// Waits for the exact text, so an earlier alert is not confirmed by mistake.
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == text));
			Press("myAlert/content/mybutton");
		}
	}
}
