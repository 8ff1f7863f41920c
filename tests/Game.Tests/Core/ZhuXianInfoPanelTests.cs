using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class ZhuXianInfoPanelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();
		readonly ZhuXianInfoPanel panel;

		public ZhuXianInfoPanelTests()
		{
			// The scene is set before the panel is made; its name is the one the panel shows
			// first.
			PlayerData.getInstance().data.sceneId = 20101;
			servers.Connect();
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
			panel = UICreate.create<ZhuXianInfoPanel>(DataUtils.getMainUIGo, 0, 0);
			// the reset took the fuben proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			// The reply is set up in the constructor, but the request is sent only in Receive.
			servers.Reply(10400903, "[{\"id\": 50400903, \"error\": 0, \"body\": {\"3\": 2, \"4\": 90, \"5\": 600, \"6\": 1, \"7\": 3, \"8\": [{\"1\": 3}, {\"1\": 4}]}}]");
		}

		public void Dispose()
		{
			// The countdown is stopped so it does not go on ticking after the test.
			panel.stopTimer();
			servers.Dispose();
		}

		string Monsters()
		{
			// Joins the sprite names of the active "num" sprites. It stays empty until a reply is
			// shown.
			return string.Concat(panel.GetComponentsInChildren<UISprite>().Where(s => s.name.StartsWith("num") && s.gameObject.activeSelf).Select(s => s.spriteName));
		}

		string LeftTime()
		{
			return panel.GetComponentsInChildren<UILabel>().First(l => l.text.StartsWith("剩余时间")).text;
		}

		void Receive()
		{
			// Two frames first let the panel start listening before the request goes out.
			GameServers.RunFrames(2);
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
			Assert.True(GameServers.RunUntil(() => Monsters() != ""));
		}

		// The dungeon's info reply shows its scene name, floor, monsters left and a countdown of the seconds left.
		[Fact]
		public void ReplyShowsFloorMonstersAndCountdown()
		{
			Receive();
			Assert.Equal("诛仙塔", panel.GetComponentsInChildren<UILabel>()[0].text);
			Assert.Equal("a7", Monsters());
			// The 90 seconds of the reply show as 1:30; 31 frames later one second has gone, 1:29.
			GameServers.RunFrames(31);
			Assert.Equal("剩余时间：1:29", LeftTime());
			Assert.Contains(panel.GetComponentsInChildren<UILabel>(), l => l.text == "当前层数：2/5");
		}

		// Pausing the dungeon (the top right's pause state) stops the countdown; going on resumes it.
		[Fact]
		public void PauseStopsTheCountdown()
		{
			Receive();
			// State 1 pauses the dungeon.
			TopRightPanel.instance.fubenExitState(new FubenTypeVo { fubenExitState = 1 });
			GameServers.RunFrames(2);
			string paused = LeftTime();
			// A hundred frames later the paused text is unchanged.
			GameServers.RunFrames(100);
			Assert.Equal(paused, LeftTime());
			// State 2 goes on.
			PauseAndExit.instance.setState(2);
			GameServers.RunFrames(31);
			Assert.NotEqual(paused, LeftTime());
		}
	}
}
