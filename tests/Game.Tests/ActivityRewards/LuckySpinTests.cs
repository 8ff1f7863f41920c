using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityRewards
{
	[Collection("Engine")]
	public class LuckySpinTests : ActivityServers
	{
		const string Spin = "LuckySpinPanel/";

		/// <summary>
		/// Looks the label up by name under the window. It returns null when the label is absent,
		/// which keeps a wait going.
		/// </summary>
		static string Label(UnityEngine.Component win, string name)
		{
			return win.GetComponentsInChildren<UILabel>().FirstOrDefault(l => l.name == name)?.text;
		}

		// The lucky spin's icon (opened by the push 81400912) opens the spend spin, which asks its cells, times and costs
		// (10101801) with the server's record (81400911); a draw with the animation skipped (10101802) lights the cell drawn.
		[Fact]
		public void SpinIconOpensThePurchaseSpinAndDraws()
		{
			Taps.Click("activityIconPanel/100000046");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblSpinTime") == "剩余转盘次数:3"));
			Assert.Contains("100元宝", Taps.Text(Spin + "lblDetail"));
			Assert.Equal("抽10次 100", Btn(Spin + "luckyTenBtn").getText());
			Assert.Contains("青云子", Taps.Text("lblRecord"));
			Taps.Click(Spin + "autoUseBox");
			Taps.Click(Spin + "luckyOneBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblSpinTime") == "剩余转盘次数:2"));
			// The buttons take clicks again after the draw.
			Assert.True(LuckySpinConfig.canClick);
		}

		// Its tab opens the recharge spin, which asks for its own (type 1).
		[Fact]
		public void RechargeTabOpensTheRechargeSpin()
		{
			// The recharge spin's own reply (type 1): field 2 of 4 reads 剩余转盘次数:4, with eight
			// cells.
			servers.Reply(10101801, "[{\"id\": 50101801, \"body\": {\"1\": 1, \"2\": 4, \"6\": [{\"1\": 110010001, \"3\": 1}, {\"1\": 110010001, \"3\": 2}, {\"1\": 110010001, \"3\": 3}, {\"1\": 110010001, \"3\": 4}, {\"1\": 110010001, \"3\": 5}, {\"1\": 110010001, \"3\": 6}, {\"1\": 110010001, \"3\": 7}, {\"1\": 110010001, \"3\": 8}], \"7\": [0, 0, 0], \"8\": 300}}]");
			Taps.Click("activityIconPanel/100000046");
			Assert.True(GameServers.RunUntil(() => Taps.Find("SpinRecharge") != null));
			System.Threading.Thread.Sleep(500);	// the tabs take no click within half a second of the last
			GameServers.RunFrames(2);	// and hear clicks once started
			Taps.Click("SpinRecharge");
			Assert.True(GameServers.RunUntil(() => SpinRecharge.IsOpen() && Label(SpinRecharge.Instance, "lblSpinTime") == "剩余转盘次数:4"));
			Assert.Contains("累计充值", Label(SpinRecharge.Instance, "lblDetail"));
		}

		// With only the recharge spin open (81400912), the icon opens it, with no tab for the spend spin.
		[Fact]
		public void OnlyTheRechargeSpinOpen()
		{
			// The login gift check is answered with the push 81400912, where [0, 1] closes the
			// spend spin and opens the recharge one.
			servers.Reply(11400119, "[{\"id\": 81400912, \"body\": {\"1\": [0, 1]}}]");
			AppFacade.getInstance().SendNotification("sIsHaveLoginGift");
			Assert.True(GameServers.RunUntil(() => LuckySpinConfig.openList[0] == 0));
			Taps.Click("activityIconPanel/100000046");
			Assert.True(GameServers.RunUntil(() => Taps.Find("SpinRecharge") != null));
			Assert.True(SpinRecharge.IsOpen());
			Assert.Null(Taps.Find("SpinPurchase"));
		}

		// A draw the server refuses (an error on 50101802) leaves the count and lets the buttons draw again.
		[Fact]
		public void RefusedDrawLetsTheButtonsDrawAgain()
		{
			servers.Reply(10101802, "[{\"id\": 50101802, \"error\": 1}]");
			Taps.Click("activityIconPanel/100000046");
			Assert.True(GameServers.RunUntil(() => Taps.Text("lblSpinTime") == "剩余转盘次数:3"));
			Taps.Click(Spin + "luckyOneBtn");
			// The buttons lock at the tap, before any reply arrives.
			Assert.False(LuckySpinConfig.canClick);
			Assert.True(GameServers.RunUntil(() => LuckySpinConfig.canClick));
			Assert.Equal("剩余转盘次数:3", Taps.Text("lblSpinTime"));
		}
	}
}
