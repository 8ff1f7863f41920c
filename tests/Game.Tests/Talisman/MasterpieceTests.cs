using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Talisman
{
	[Collection("Engine")]
	public class MasterpieceTests : IDisposable
	{
		const string Panel = "Masterpiece/content/masterpiecePanel/", Model = "Masterpiece/content/masterpieceModel/";
		/// <summary>
		/// A fresh engine, server and data copy for each test.
		/// </summary>
		readonly GameServers servers = new GameServers();

		public MasterpieceTests()
		{
			servers.Connect();
			// The reset took the proxy's reply listeners, so it is registered again as at
			// start-up.
			AppFacade.getInstance().RegisterProxy(new MasterpieceProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.moneyData = new MoneyVO();	// no copper: the gold asked covers it too
			// The play panel icons hang off the top right, which needs MainPanel under the main UI
			// root.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
		}

		public void Dispose()
		{
			// The reset closes the window without its destroy(), so the mediator is taken off
			// here.
			AppFacade.getInstance().RemoveMediator(MasterpieceMediator.NAME);
			// Undoes what the preview test sets, so later tests start with a blank career.
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			// Cleared so nothing one test leaves in it carries into the next.
			NoMoreTipsWindow.tipsDic2.Clear();
			servers.Dispose();
		}

		// The masterpiece icon of the top right's play panel opens the window on the stage of the reply and the look of that stage.
		static void Open()
		{
			Taps.Click("funcIconPanel/playFun");
			Taps.Click("PlayFunPanel/masterpiece");
			// Both labels come from the reply, so both are awaited before the test goes on.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Model + "mybutton/label") == "佩戴" && Taps.Text(Panel + "myprogressbar/label") == "300/1000"));
			Assert.Equal("二阶五星", Taps.Text("Masterpiece/content/lblQuality"));
		}

		static GameObject Sprite(string under, string sprite)
		{
			// Null when no active sprite has that name. TrimEnd lets the prefix constants be
			// passed as they are.
			return Taps.Find(under.TrimEnd('/')).GetComponentsInChildren<UISprite>().FirstOrDefault(s => s.gameObject.activeInHierarchy && s.spriteName == sprite)?.gameObject;
		}

		[Fact]
		public void UpgradeRaisesTheStage()
		{
			Open();
			Assert.Equal("2340", Taps.Text(Panel + "lblForce"));
			Assert.Equal("二阶外观已解锁", Taps.Text(Model + "gameObject"));
			Assert.Equal("equipStar0", Taps.Find(Panel + "star5").GetComponent<UISprite>().spriteName);

			// The box is ticked before upgrading; the lacking-pills test leaves it off and gets
			// the question.
			Taps.Click(Panel + "autoUseBox");
			Taps.Click(Panel + "btnUpgrade");
			Assert.True(GameServers.RunUntil(() => Taps.Text("Masterpiece/content/lblQuality") == "二阶六星"));
			Assert.Equal("equipStar1", Taps.Find(Panel + "star5").GetComponent<UISprite>().spriteName);
			Assert.Equal("0/1000", Taps.Text(Panel + "myprogressbar/label"));
		}

		// The shown look can be worn once reached (a refusal, by error code, leaves it off); a look of a later stage
		// is shown but cannot be worn.
		[Fact]
		public void WearingTheShownLookAndBrowsingLaterOnes()
		{
			Open();
			// The refusal is set up first, then replaced by an accepting reply for the second tap.
			servers.Reply(11401709, "[{\"id\": 51401709, \"error\": 2, \"body\": {\"1\": 2}}]");
			Taps.Click(Model + "mybutton");
			// A refusal changes nothing to wait for, so a fixed number of frames is run.
			GameServers.RunFrames(20);
			Assert.Equal("佩戴", Taps.Text(Model + "mybutton/label"));

			servers.Reply(11401709, "[{\"id\": 51401709, \"body\": {\"1\": 2}}]");
			Taps.Click(Model + "mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Model + "mybutton/label") == "卸下"));

			Taps.Click(Model + "rightArrow");
			Assert.True(GameServers.RunUntil(() => Sprite(Model, "name_3") != null));
			Assert.Equal("三阶外观未解锁", Taps.Text(Model + "gameObject"));
			Assert.False(Taps.Find(Model + "mybutton").GetComponent<Button>().enable);
		}

		// Tapping the masterpiece previews it by name; closing the preview shows the model again.
		[Fact]
		public void PreviewShowsTheLookByName()
		{
			// the preview turns the hero's own model, which the scene has loaded before (career 1's, blank here)
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			bool heroLoaded = false;
			// The hero's model must be loaded before the window opens for the preview to turn it.
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => heroLoaded = true);
			Assert.True(GameServers.RunUntil(() => heroLoaded));
			Open();
			Assert.True(GameServers.RunUntil(() => Taps.Find(Model + "xianqi_2") != null));
			Taps.Click(Sprite(Model, "name_2"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("MasterpiecePreview/gameObject") != null));
			Assert.Equal("青冥", Taps.Text("MasterpiecePreview/gameObject"));
			Assert.Null(Taps.Find(Model + "xianqi_2"));

			// Tapping the preview's parent closes the preview.
			Taps.Click(Taps.Find("MasterpiecePreview").transform.parent.gameObject);
			GameServers.RunFrames(2);
			Assert.NotNull(Taps.Find(Model + "xianqi_2"));
		}

		// Lacking pills, the upgrade asks before spending gold and, confirmed, buys them from then on;
		// at the last stage there is nothing more to raise.
		[Fact]
		public void LackingPillsAsksFirstAndTheLastStageEndsIt()
		{
			// Replaced before opening. Open still expects the usual stage and progress labels.
			servers.Reply(11401708, "[{\"id\": 51401708, \"body\": {\"1\": {\"1\": 1, \"2\": 70}}}]");
			Open();
			Taps.Click(Panel + "btnUpgrade");
			// Three frames are enough for the question window to appear.
			GameServers.RunFrames(3);
			Assert.Equal("材料不足，是否花费50元宝自动补足并升阶？", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));

			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("Masterpiece/content/lblQuality") == "七阶十星"));
			Assert.Null(Taps.Find(Panel + "btnUpgrade"));
			Assert.Contains(Taps.Find("masterpiecePanel").GetComponentsInChildren<UILabel>(), l => l.gameObject.activeInHierarchy && l.text == "已升至满阶");
		}
	}
}
