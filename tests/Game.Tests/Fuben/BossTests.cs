using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class BossTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public BossTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			AppFacade.getInstance().RegisterProxy(new BossProxy());
			RoleData role = PlayerData.getInstance().data;
			role.lvl = 40;
			role.sceneId = 10100;
			role.moneyData.gold = 100;
			// currentSelect is static. Reset it so the window opens on the first boss.
			BossMainWindow.currentSelect = 0;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(DataUtils.getMainUIGo);
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static bool Shows(string path, string text)
		{
			GameObject go = Taps.Find(path);
			// Only labels active in the hierarchy count, so a hidden label with the same text is
			// not matched.
			return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.gameObject.activeInHierarchy && l.text == text);
		}

		// The top right's boss icon opens the boss window on the server's list; a boss chosen shows its details; entering without the
		// toy train buys the way in, and the boss home shows its bosses in place of the task bar.
		[Fact]
		public void BossListShowsDetailsAndEnteringLeadsToTheBossHome()
		{
			Taps.Click("activityIconPanel/bosssystem");
			Assert.True(GameServers.RunUntil(() => Taps.Text("BossBasePanel/lbl_location") == "地点：青云山"));
			Assert.Equal("等级：40", Taps.Text("BossBasePanel/lbl_boss_level"));
			Assert.Equal("剑仙", Taps.Text("BossBasePanel/lbl_shutdown"));
			GameServers.RunFrames(2);
			// The second DragItem is the second boss in the list.
			Taps.Click(Taps.Find("BossBasePanel").GetComponentsInChildren<DragItem>()[1].gameObject);
			Assert.Equal("等级：1050", Taps.Text("BossBasePanel/lbl_boss_level"));
			// Substring(3) drops the three-character "地点：" prefix.
			Assert.Equal("血谷", Taps.Text("BossBasePanel/lbl_location").Substring(3));
			Taps.Click("BossBasePanel/m_button");
			Assert.True(GameServers.RunUntil(() => Shows("myAlert", "没有玩具火车，花10元宝进入吗？")));
			// Give the alert two frames before its button is clicked.
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 40104 && BossInfoPanel.instance != null));
			Assert.True(GameServers.RunUntil(() => Shows("content/dragList", "赤焰魔君 Lv40")));
		}
	}
}
