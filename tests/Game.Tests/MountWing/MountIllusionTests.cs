using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.MountWing
{
	[Collection("Engine")]
	public class MountIllusionTests : IDisposable
	{
		readonly GameServers servers;

		public MountIllusionTests()
		{
			AppFacade.getInstance();	// made before the servers drop every listener: only the proxy below listens
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new MountProxy());
		}

		public void Dispose()
		{
			// The mediator is removed so the next test opens a new window, not this one left open.
			AppFacade.getInstance().RemoveMediator(MountIllusionMediator.NAME);
			servers.Dispose();
		}

		// The mount list's illusion button opens the window on the illusion in use: the level, its experience and the list.
		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MountIllusion"));
			// Both the list and the experience bar are waited for, because the window must show
			// both before the checks below run.
			Assert.True(GameServers.RunUntil(() => Taps.Text("MountIllusionItem1/lblName") == "冰晶凤凰" && Taps.Text("bar/label") == "50/200"));
			Assert.Equal("赤焰麒麟", Taps.Text("lblMountName"));
			Assert.Equal("LV:1", Taps.Text("lblMountLvl"));
			Assert.Equal("取消幻化", Taps.Text("btnIllusion/label"));
		}

		// Another illusion is looked at, used (11400407, with its push 80400604 raising the level) and given up again.
		[Fact]
		public void UsingAndGivingUpAnIllusion()
		{
			Open();
			Taps.Click("MountIllusionItem1");
			// One frame lets the window redraw for the picked illusion.
			GameServers.RunFrames(1);
			Assert.Equal("冰晶凤凰", Taps.Text("lblMountName"));
			Assert.Equal("[000000]剩余时间：1天1时0分\n[7b2b0b]获得途径：[-]永久拥有", Taps.Text("lblMountInfo"));
			Assert.Equal("幻 化", Taps.Text("btnIllusion/label"));

			// One reply carries two messages: the answer 51400407 and the push 80400604 that
			// raises the level to 2 with 10 experience.
			servers.Reply(11400407, "[{\"id\": 51400407, \"body\": {\"1\": 600000012}}, {\"id\": 80400604, \"body\": {\"1\": 600000012, \"2\": true, \"5\": 2, \"6\": 10}}]");
			Taps.Click("btnIllusion");
			Assert.True(GameServers.RunUntil(() => Taps.Text("btnIllusion/label") == "取消幻化" && Taps.Text("lblMountLvl") == "LV:2"));
			// The bar's maximum follows the level: 50/200 at LV:1 and 10/400 at LV:2.
			Assert.Equal("10/400", Taps.Text("bar/label"));

			// Clicking again gives the illusion up; the label turns within one frame.
			Taps.Click("btnIllusion");
			GameServers.RunFrames(1);
			Assert.Equal("幻 化", Taps.Text("btnIllusion/label"));
			// currEquipId is static; 0 means no illusion is in use.
			Assert.Equal(0, MountIllusionWindow.currEquipId);
		}

		// A locked illusion says it is not had and how to get it.
		[Fact]
		public void ALockedIllusionSaysHowToGetIt()
		{
			Open();
			Taps.Click("MountIllusionItem2");
			Assert.Equal("[000000]未解锁\n[7b2b0b]获得途径：[-][u][url=activity_100000044]参加活动获得[/url][/u]", Taps.Text("lblMountInfo"));
		}

		// A first-got illusion is shown in its own window; the property window lists this level's bonus and the next.
		[Fact]
		public void ANewIllusionAndThePropertyWindow()
		{
			// This is set before the window opens, because opening asks 11400406 and the first-got
			// window is built from this answer.
			servers.Reply(11400406, "[{\"id\": 51400406, \"body\": {\"1\": 1, \"2\": 50, \"3\": 600000011, \"4\": 600000013, \"5\": [{\"1\": 600000011, \"2\": true}, {\"1\": 600000013, \"2\": true}]}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MountIllusion"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("MountIllusionNewGet/lblGet") == "恭喜获得幻化坐骑：[00ff00]紫电天马[-]"));
			// The button listens only from its first frame on, so frames run before and after the
			// click.
			GameServers.RunFrames(2);
			Taps.ClickText("确 定", "MountIllusionNewGet");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("MountIllusionNewGet/lblGet"));

			Taps.Click("lblPropertyPlus");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MountIllusionProperty/content/lblNowProp0") == "生命：200"));
			// The next level's bonus is 300, where this level's is 200.
			Assert.Equal("300", Taps.Text("MountIllusionProperty/content/lblNextProp0"));
		}
	}
}
