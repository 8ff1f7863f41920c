using AssemblyCSharp;
using Game.Tests.Support;
using Proto;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class SettingTests : HudServers
	{
		const string Tabs = "SettingWindowPanel/SettingWindow/";

		public SettingTests()
		{
			OpenHud();
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			GameServers.RunFrames(4);	// the display tab's boxes are up before another tab hides it
		}

		public override void Dispose()
		{
			// The debug hook is static and is cleared, so later tests send without it.
			DebugConfig.isDebug = false;
			DebugConfig.msgFun = null;
			base.Dispose();
		}

		// The settings' announcement tab asks the server for it and shows its title, lines and reward; taking the reward
		// greys the button.
		[Fact]
		public void AnnouncementTabShowsTheServersAnnouncementAndGivesItsReward()
		{
			// Tab 2 is the announcement, whose request goes out when the tab is chosen.
			Taps.Click(Tabs + "2");
			Assert.True(GameServers.RunUntil(() => Taps.Text("Items/TitleLabel") == "开服公告"));
			Assert.Equal("欢迎来到新服！\n开服七天每日登录可领奖励。\n", Taps.Text("Items/ContentLabel"));
			Assert.NotNull(Taps.Find("iconImage0_0"));
			// The reward button is kept, because the wait below reads the same object.
			Button reward = Taps.Find("rewardButton").GetComponent<Button>();
			Assert.True(reward.enable);
			Taps.Click("rewardButton");
			Assert.True(GameServers.RunUntil(() => !reward.enable));
		}

		// The display and sound tab shows the settings the server keeps (10100014: music off, wings shielded, ten players);
		// a change is sent to be kept (10100015), as it reaches the server (music off too, though off is no initial value).
		[Fact]
		public void DisplayAndSoundShowTheServersSettingsAndSendAChange()
		{
			Proto10100015 sent = null;
			DebugConfig.isDebug = true;
			DebugConfig.msgFun = (msg, type, body) =>
			{
				// The body arrives as dash-separated hex, so it is decoded back into the message
				// as it was sent.
				if (msg is Proto10100015) sent = (Proto10100015)MsgUtil.unSerialize(System.Convert.FromHexString(body.Replace("-", "")), typeof(Proto10100015));
			};
			Taps.Click(Tabs + "0");	// the tab another test left chosen
			Assert.True(GameServers.RunUntil(() => Taps.Find("isShieldWing") != null && Taps.Find("isShieldWing").GetComponent<CheckBox>().Selected));
			Assert.False(Taps.Find("openMusic").GetComponent<CheckBox>().Selected);
			Assert.True(Taps.Find("isShowTenPlayer").GetComponent<CheckBox>().Selected);
			Assert.False(Taps.Find("isShowTwentyPlayer").GetComponent<CheckBox>().Selected);
			GameServers.RunFrames(2);	// a box listens from its first frame on
			Taps.Click("isShieldPet");
			// One change sends all the settings, the unchanged ones as they stood.
			Assert.True(sent.setting.isShieldPet);
			Assert.True(sent.setting.isShieldWing);
			Assert.False(sent.setting.IsMusic);
		}

		// The hook tab's choices go to the server when the settings close.
		[Fact]
		public void HookSettingsGoToTheServerOnClosing()
		{
			Proto10100013 sent = null;
			DebugConfig.isDebug = true;
			// Here the message object itself is captured, not its bytes.
			DebugConfig.msgFun = (msg, type, body) => { if (msg is Proto10100013) sent = (Proto10100013)msg; };
			Taps.Click(Tabs + "3");
			GameServers.RunFrames(2);
			Taps.ClickText(LanUtil.getValue(101809), "HookPanel");
			// Opening the window with -1, 2 closes it, and closing sends the hook choices.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1, 2));
			Assert.True(sent.auto_revive);
			Assert.Equal(new[] { 50, 50 }, sent.life_and_magic);
		}
	}
}
