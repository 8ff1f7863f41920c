using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.FactionEvents
{
	/// <summary>
	/// Tests in the "Engine" collection run one after another, never in parallel, since they share
	/// static game state such as PlayerData and the AppFacade proxies.
	/// </summary>
	[Collection("Engine")]
	public class DeliveryTests : IDisposable
	{
		const string Win = "SelfDeliveryWindow/content/";
		readonly GameServers servers = new GameServers();

		public DeliveryTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new DeliveryProxy());
			// myCar is static and outlives a test. Zero it so the first test's 880001 proves it
			// was stored now, and so a car left by another test cannot leak in.
			DeliveryData.myCar = 0;
			HookControl.Instance.Stop();
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			TipDialog.destory();
			// The tip panel is destroyed only when a test left one up, so the guard keeps
			// GetInstance from being reached when there is none.
			if (Taps.Find("FactionExpressTipPanel") != null) FactionExpressTipPanel.GetInstance().DestroySubviews();
			servers.Dispose();
		}

		// talking to the scene's NPC (scene config) without a task says its line and offers its activity's buttons
		internal static void TalkInScene(GameServers servers, int sceneId, string offer, string line)
		{
			AppFacade.getInstance().RegisterProxy(new TaskProxy());
			// An empty reply to 11400350 leaves the NPC with no task, so the talk shows the
			// activity's line and buttons.
			servers.Reply(11400350, "[{\"id\": 51400350}]");
			PlayerData.getInstance().data.sceneId = sceneId;
			// The scene's config must hold exactly one NPC: Single throws on none or several, and
			// the test then fails here.
			NpcTalkConfig.selectNpcId = int.Parse((MapUtil.getNpcs(sceneId) as System.Collections.Generic.Dictionary<string, object>).Keys.Single());
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("npcTalk"));
			// The offer must both exist and carry the button label before it is clicked. This wait
			// sets its own limit of 5000.
			Assert.True(GameServers.RunUntil(() => Taps.Find(offer) != null && Taps.Find(offer).GetComponentsInChildren<UILabel>().Any(l => l.text == "护送商车"), 5000));
			Assert.True(GameServers.RunUntil(() => Taps.Text("npcTalk/TalkContent/gameObject") == line));
			Taps.ClickText("护送商车", offer);
		}

		// the escort's talk offers the delivery: its OK opens the car window, which asks the times left
		void Open(string left)
		{
			TalkInScene(servers, 10300, "DeliveryNPCTalk", "镖车已备好，护送到终点便有重赏。");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "LeftTimeLabel") == left));
			// Give the window two frames before the tests click into it.
			GameServers.RunFrames(2);
		}

		// The cars from the config; the silver one chosen and confirmed outside double time starts the delivery:
		// the car's id kept, the window closed, and the progress the server pushes in the tip panel.
		[Fact]
		public void ChosenCarStartsTheDeliveryAndShowsItsProgress()
		{
			// No reply is set for 10401523 here, so the servers' own answer gives 2 times left.
			Open("今日剩余次数：2");
			Assert.Equal("[04d9da]白银镖车[-]", Taps.Text(Win + "Cars/Car_1/NameLabel"));
			Assert.Equal("[04d9da]血量：2000[-]", Taps.Text(Win + "Cars/Car_1/healthLabel"));
			Assert.Equal("消耗20000铜钱", Taps.Text(Win + "Cars/Car_1/SelectBox/label"));
			Taps.Click(Win + "Cars/Car_1/SelectBox");
			// The choice is single: picking car 1 leaves car 0 unchecked.
			Assert.False(Taps.Find(Win + "Cars/Car_0/SelectBox").GetComponent<CheckBox>().Selected);
			Taps.Click(Win + "startBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "当前不是双倍时段，确定开始运镖吗？"));
			// Wait one frame after the alert's text shows, so its buttons exist before the click.
			GameServers.RunFrames(1);
			Taps.ClickText("确定", "myAlert");
			// The 15:00 and 0% come from the server's push after the confirm, not from this test.
			Assert.True(GameServers.RunUntil(() => Taps.Text("FactionExpressTipPanel/BgSprite/TimeLabel") == "剩余时间：15:00"));
			Assert.Equal("护送进度：0%", Taps.Text("FactionExpressTipPanel/BgSprite/ProgressLabel"));
			Assert.Equal(880001, DeliveryData.myCar);
			Assert.Null(Taps.Find("SelfDeliveryWindow"));
		}

		// No car chosen: the window says so and sends nothing; no times left: it says they are used up.
		[Fact]
		public void NoCarChosenOrNoTimesLeft()
		{
			// A body of "1": 0 means no times left, which the label then reports as used up.
			servers.Reply(10401523, "[{\"id\": 50401523, \"body\": {\"1\": 0}}]");
			Open("今日次数已用完");
			// This click clears the choice, so that no car is chosen when start is pressed.
			Taps.Click(Win + "Cars/Car_0/SelectBox");
			Taps.Click(Win + "startBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]请先选择一辆商车[-]"));
			// With no car chosen, no confirm alert is raised.
			Assert.Null(Taps.Find("myAlert"));
		}

		// The award button lists each car's award from the config.
		[Fact]
		public void AwardButtonListsEachCarsAward()
		{
			Open("今日剩余次数：2");
			Taps.Click(Win + "awardBtn");
			// Poll until the label exists; Text gives null while the window is still building.
			Assert.True(GameServers.RunUntil(() => Taps.Text("DeliveryAwardWindow/content/detailObj/awardLabel_2") != null));
			// The trailing newline is part of the label's text.
			Assert.Equal("[e1bd00]黄金镖车：铜钱20000、强化石4\n", Taps.Text("DeliveryAwardWindow/content/detailObj/awardLabel_2"));
		}

		// The delivery's end (80400374) takes its progress panel off the HUD.
		[Fact]
		public void EndOfTheDeliveryTakesItsPanelOff()
		{
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			// 19900001 serves only to trigger an answer. Its reply is the push 80400373, whose
			// "2": 50 shows as 50%.
			servers.Reply(19900001, "[{\"id\": 80400373, \"body\": {\"1\": 600, \"2\": 50}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Text("FactionExpressTipPanel/BgSprite/ProgressLabel") == "护送进度：50%"));
			// The same trigger is answered again, this time with the end push.
			servers.Reply(19900001, "[{\"id\": 80400374}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("FactionExpressTipPanel") == null));
		}

		// The car destroyed ends the delivery with a notice; with times left the server's count asks whether to go to the escort.
		[Fact]
		public void FailedDeliveryEndsAndOffersAnother()
		{
			// Keep a car as if a delivery were running, so the failure has one to clear.
			DeliveryData.myCar = 880001;
			// These three are delivered in order: the times left (1), the destroyed car
			// (80400377), then 80400378, which brings the offer to go again.
			servers.Reply(10401523, "[{\"id\": 50401523, \"body\": {\"1\": 1}}, {\"id\": 80400377}, {\"id\": 80400378, \"body\": {\"1\": 1}}]");
			Open("今日剩余次数：1");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]运镖失败，镖车已被摧毁[-]"));
			// The failure clears the kept car.
			Assert.Equal(0, DeliveryData.myCar);
			Assert.True(GameServers.RunUntil(() => Taps.Find("Button1") != null));
			Assert.Equal("前往", Taps.Text("Button1/label"));
		}
	}
}
