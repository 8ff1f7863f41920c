using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 婚姻 ("marriage", a tab of the socialize windows): the keepsake panel of the bond (10101407), upgrading the keepsake
	// (10101408), divorce (10101409), and 天赐良缘 mending the wedding (10101402).
	[Collection("Engine")]
	public class MarriageTests : IDisposable
	{
		const string Panel = "MarriageKeepsakePanel/";
		readonly GameServers servers = new GameServers();

		public MarriageTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new MarriageProxy());
			PlayerData.getInstance().data.career = 1;
			// 5000 copper is below the 50000 that 幸福满堂 needs, so the first mend below is refused.
			PlayerData.getInstance().data.moneyData.copper = 5000;
		}

		public void Dispose()
		{
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("marriage"));
			// Intimacy 120 shows the bond's panel answer arrived; without a partner it never
			// shows, so the last test does not use Open.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "intimacyLabel") == "120"));
			GameServers.RunFrames(2);
		}

		// The bond shows the partner, intimacy and keepsake with what its next level costs; upgrading shows the new level.
		[Fact]
		public void KeepsakeShowsTheBondAndUpgrades()
		{
			Open();
			Assert.EndsWith("你与林月如喜结连理", Taps.Text(Panel + "xijielianliLabel"));
			Assert.Equal("同心结", Taps.Text(Panel + "keepsakeNameLabel"));
			Assert.Equal("+1", Taps.Text(Panel + "keepsakelevellbl"));
			Assert.Equal("消耗红线： [FF0000]4/0[-]", Taps.Text(Panel + "consumeProp"));
			Assert.Equal("亲密度达到100可获得", Taps.Text(Panel + "ObtainName"));

			// The upgrade asks the panel again; this answer is what turns the level from +1 to +2.
			servers.Reply(10101407, "[{\"id\": 50101407, \"body\": {\"1\": 8001, \"2\": \"林月如\", \"5\": 120, \"7\": 250000001, \"8\": 2}}]");
			Taps.Click(Panel + "upgradeMarriageKeepsakeButton");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "keepsakelevellbl") == "+2"));
		}

		// Divorce asks first; confirmed, the bond ends and the window closes.
		[Fact]
		public void DivorceConfirmedEndsTheBond()
		{
			Open();
			Taps.Click(Panel + "divorceButton");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "离婚后结缘信物与亲密度将清空，确定要离婚吗？"));
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("marriage") == null));
			Assert.False(MarryUtil.isMarried);
		}

		// 天赐良缘: 幸福满堂, chosen at first, needs 50000 copper; 甜蜜盛典 asks for its invitation and, confirmed, the mend is sent and the server's new
		// bond (no mends left today) greys the button.
		[Fact]
		public void MendingTheWeddingTakesTheChosenKind()
		{
			Open();
			Taps.ClickText("补办婚礼", "MarriageKeepsakePanel");
			Assert.True(GameServers.RunUntil(() => Taps.Find("GodsentMarriageWindow/content/confirmbutton") != null));
			GameServers.RunFrames(2);
			PlayerData.getInstance().data.teamVo.isLeager = true;
			Taps.Click("GodsentMarriageWindow/content/confirmbutton");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]铜钱不足[-]"));

			// The choice is tapped on the object carrying the BoxCollider under tianmishengdian.
			Taps.Click(Taps.Find("GodsentMarriageWindow/tianmishengdian").GetComponentInChildren<BoxCollider>().gameObject);
			Taps.Click("GodsentMarriageWindow/content/confirmbutton");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "补办甜蜜盛典需要消耗龙凤喜帖，确定补办吗？"));
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("GodsentMarriageWindow") == null));
			// The mend button is found by position: the second Button under the panel.
			Assert.True(GameServers.RunUntil(() => Taps.Find("MarriageKeepsakePanel").GetComponentsInChildren<Button>()[1].enable == false));
		}

		// Without a partner the panel shows how to marry instead.
		[Fact]
		public void WithoutPartnerThePanelTellsHowToMarry()
		{
			// An empty body is a bond with no partner.
			servers.Reply(10101407, "[{\"id\": 50101407, \"body\": {}}]");
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("marriage"));
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "instruction") == "你还没有伴侣，与心仪的人组队后可举行婚礼"));
			Assert.Null(Taps.Find(Panel + "divorceButton"));
		}
	}
}
