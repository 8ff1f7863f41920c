using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Fuben
{
	[Collection("Engine")]
	public class ZhanyaoTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public ZhanyaoTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.lvl = 30;
		}

		public void Dispose() { servers.Dispose(); }

		// The window asks the chapter reached, then that chapter: stations by progress, stars owned; a station's detail enters it.
		[Fact]
		public void ChapterShowsProgressAndALevelIsEntered()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("fuBenZhanYao"));
			// The 14 stars and the chapter's title come from the servers' replies.
			Assert.True(GameServers.RunUntil(() => Taps.Text("fuBenZhanYao/content/lblOwnStar") == "当前星数：14"));
			Assert.Equal("第一章 妖林", Taps.Text("fuBenZhanYaoPanel/frameGo/titleLabel"));
			Taps.Click("level1-3");
			Assert.True(GameServers.RunUntil(() => Taps.Text("LevelDetail/lblTitle") == "第3关 狐妖洞"));
			GameServers.RunFrames(2);
			Taps.ClickText("进入", "LevelDetail");
			// Entering level 3 takes the role to scene 20301, and the zhanyao window closes.
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 20301));
			Assert.True(GameServers.RunUntil(() => Taps.Find("fuBenZhanYao") == null));
			// the dungeon's info reply shows in its info panel
			Assert.True(GameServers.RunUntil(() => ZhuXianInfoPanel.instance != null && ZhuXianInfoPanel.instance.GetComponentsInChildren<UILabel>().Any(l => l.text == "当前章节：第3关 狐妖洞")));
		}
	}
}
