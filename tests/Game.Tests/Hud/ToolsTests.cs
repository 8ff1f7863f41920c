using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class ToolsTests : HudServers
	{
		public override void Dispose()
		{
			// The debug hook is static and is cleared, so later tests send without it.
			DebugConfig.isDebug = false;
			DebugConfig.msgFun = null;
			base.Dispose();
		}

		static bool Shows(GameObject under, string text)
		{
			return under.GetComponentsInChildren<UILabel>().Any(l => l.text == text);
		}

		// The FPS panel measures the frame rate (and memory, until folded); its button opens the test window, whose two
		// tabs (TabbedTest, TabbedTest2) come with its mediator, removed again on closing.
		[Fact]
		public void FpsPanelMeasuresAndOpensTheTestWindow()
		{
			FpsPanel fps = FpsPanel.getInstance();
			fps.showWindow();
			GameServers.RunFrames(1);
			// The first label holds the FPS and memory text.
			UILabel label = fps.GetComponentsInChildren<UILabel>()[0];
			// The first reading is 0.00, so the wait is for a real measure with memory.
			Assert.True(GameServers.RunUntil(() => !label.text.StartsWith("FPS:0.00") && label.text.Contains("Memory:")));
			Assert.True(GlobalVar.fps > 0);
			Taps.Click(fps.GetComponentInChildren<Button>().gameObject);
			GameServers.RunFrames(1);
			// The same button also folds the memory line away.
			Assert.DoesNotContain("Memory:", label.text);
			Assert.True(GameServers.RunUntil(() => Taps.Find("test") != null && Shows(Taps.Find("test"), "标签二")));
			Assert.True(Shows(Taps.Find("test"), "标签一"));
			Assert.NotNull(AppFacade.getInstance().RetrieveMediator(TestMediator.NAME));
			// The -1 closes the window, which removes its mediator.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("test", -1));
			Assert.Null(AppFacade.getInstance().RetrieveMediator(TestMediator.NAME));
		}

		// The output tab lists the messages sent and received once started, leaving out the ids of its filter.
		[Fact]
		public void OutputTabListsTheMessages()
		{
			OutPutPanel output = new GameObject("OutPutPanel").AddComponent<OutPutPanel>();
			output.transform.parent = DataUtils.getWindowUIGo.transform;
			// The panel's parts start over these frames, before init() uses them.
			GameServers.RunFrames(3);
			output.init();
			// The check box starts the listing; messages before it are not shown.
			Taps.Click(output.GetComponentInChildren<CheckBox>().gameObject);
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100005));
			Assert.True(GameServers.RunUntil(() => output.GetComponentsInChildren<UILabel>().Any(l => l.text.Contains("recv 50100005:0"))));
			Assert.Contains(output.GetComponentsInChildren<UILabel>(), l => l.text.StartsWith("send 10100005:0"));
		}

		// The number input groups the digits as typed; delete takes the last one back, OK hands the number on.
		[Fact]
		public void NumberInputHandsOnTheTypedNumber()
		{
			// -1 shows whether the handler was called at all.
			int got = -1;
			NumberInput.confirmHandle = n => got = n;
			NumberInput input = new GameObject("NumberInput").AddComponent<NumberInput>();
			input.show();
			GameServers.RunFrames(3);
			foreach (string digit in new[] { "1", "2", "3", "4" })
				Taps.Click("NumberInput/content/" + digit);
			// Digits are grouped by three from the first one: 1,2,3,4 shows "123,4".
			Assert.True(Shows(input.gameObject, "123,4"));
			Taps.Click("NumberInput/content/del");
			Assert.True(Shows(input.gameObject, "123"));
			Taps.Click("NumberInput/content/ok");
			Assert.Equal(123, got);
		}

		// A count-down in picture numbers stands over a thing's name while it is gathered.
		[Fact]
		public void CountDownStandsOverAThing()
		{
			// The thing must be fully built before its title exists to hold the count-down.
			ThingUtil.addAnimal(new AnData { roleId = 9002, kind = AnKind.MONSTER, nickname = "灵草", category = "roles", srcCid = "10001", hp = 1, maxHp = 1 });
			Assert.True(GameServers.RunUntil(() => ThingUtil.getThingById(9002).isInitComplete));
			ImageCountDownPanel countDown = new ImageCountDownPanel { ID = 9002 };
			countDown.Init();
			// One sprite per digit: 15 shows b1 and b5.
			countDown.SetData(15);
			NumberImage number = ThingUtil.getThingById(9002).GetTitle().GetComponentInChildren<NumberImage>();
			Assert.Equal(new[] { "b1", "b5" }, number.GetComponentsInChildren<UISprite>().Select(s => s.spriteName));
			countDown.Clean();
			GameServers.RunFrames(1);
			// In Unity a destroyed component compares equal to null.
			Assert.True(number == null);
		}

		// A fullscreen effect puts the world's camera and the UI aside for its frames, then brings them back.
		[Fact]
		public void FullscreenEffectPutsTheScreenAsideForItsFrames()
		{
			// The world supplies main_camera, which the effect turns off.
			new GameObject("GameWorld").AddComponent<GameWorld>();
			GlobalVar.fullscreenEffect = new FullscreenEffect(UrlManager.ModelPath("yinDaoTiShi", "effects"), 10);
			// The UI is put aside by moving it to x 5000, not by hiding it.
			Assert.True(GameServers.RunUntil(() => DataUtils.getAnchorUIGo.transform.localPosition.x == 5000));
			Assert.False(GameWorld.main_camera.enabled);
			Assert.True(GameServers.RunUntil(() => GlobalVar.fullscreenEffect == null));
			Assert.True(GameWorld.main_camera.enabled);
			Assert.Equal(Vector3.zero, DataUtils.getAnchorUIGo.transform.localPosition);
		}

		// The UI test scene's script builds a clickable list of five options.
		[Fact]
		public void UICreateTestBuildsAList()
		{
			new GameObject("UICreateTest").AddComponent<UICreateTest>();
			GameServers.RunFrames(3);
			List list = DataUtils.getMainUIGo.GetComponentInChildren<List>();
			Assert.Equal(5, list.cellList.Count);
			Assert.NotNull(list.cellList[4].GetComponent<BoxCollider>());
		}
	}
}
