using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;

namespace Game.Tests.ActivityRewards
{
	// The stand-in servers and the main HUD (MainPanel and its top right) for a role of level 10 in the main city, with the
	// area's proxies registered again (the reset took their listeners). Starting, the top right asks for the login gift: its
	// reply file also pushes the lucky spin's, love gift's and level award's icons.
	public abstract class ActivityServers : IDisposable
	{
		protected readonly GameServers servers = new GameServers();

		protected ActivityServers()
		{
			servers.Connect();
			AppFacade app = AppFacade.getInstance();
			MsgUtil.removeAllEventListener();	// a first start-up registered them too
			app.RegisterProxy(new LuckySpinProxy());
			app.RegisterProxy(new LoginGiftProxy());
			app.RegisterProxy(new LoveGiftProxy());
			app.RegisterProxy(new LevelAwardProxy());
			app.RegisterProxy(new FundProxy());
			app.RegisterProxy(new TrainingProxy());
			app.RegisterProxy(new AchievementProxy());
			app.RegisterProxy(new WelfareProxy());
			app.RegisterProxy(new FirstChargeProxy());
			app.RegisterProxy(new ResourceRewardProxy());
			PlayerData.getInstance().data.lvl = 10;
			// VIP type 0 keeps the role below the login gift's VIP part, and one test raises it to
			// 101.
			PlayerData.getInstance().data.vipType = 0;
			PlayerData.getInstance().data.sceneId = 10100;
			// The first-charge icon stays on the HUD until its gift is taken.
			MainWinUtil.OpenFunction("FirstCharge", true);
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			// Both icons come from the pushes in the login gift's reply, so they show the top
			// right has asked and has heard the answer.
			Xunit.Assert.True(GameServers.RunUntil(() => Taps.Find("activityIconPanel/100000046") != null && Taps.Find("activityIconPanel/loveGift") != null));
		}

		protected static Button Btn(string path)
		{
			return Taps.Find(path).GetComponent<Button>();
		}

		// The texts and the sprite names shown under the object of the path.
		protected static string[] Texts(string path)
		{
			// Callers pass prefixes ending in '/', so the path is trimmed before the find. Only
			// active labels count.
			return Taps.Find(path.TrimEnd('/')).GetComponentsInChildren<UILabel>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.text).ToArray();
		}

		protected static string[] Sprites(string path)
		{
			return Taps.Find(path.TrimEnd('/')).GetComponentsInChildren<UISprite>().Where(l => l.gameObject.activeInHierarchy).Select(l => l.spriteName).ToArray();
		}

		// The windows close with the engine's reset, without their destroy(): take their mediators off, as it would.
		public virtual void Dispose()
		{
			foreach (string name in new[] { LoginGiftMediator.NAME, LoveGiftMediator.NAME, LevelAwardMediator.NAME, FundMediator.NAME,
				TrainingMediator.NAME, AchievementMediator.NAME, SignMediator.NAME, FirstChargeMediator.NAME })
				AppFacade.getInstance().RemoveMediator(name);
			servers.Dispose();
		}
	}
}
