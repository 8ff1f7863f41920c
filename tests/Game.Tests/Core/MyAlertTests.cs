/*
 * Checks MyAlert. With both callbacks given, each button runs its own callback and closes the
 * alert. With none given, the alert shows no button and closes itself after enough frames.
 */
using System;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class MyAlertTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		[Theory]
		[InlineData("确定", "ok")]
		[InlineData("取消", "cancel")]
		public void ButtonRunsItsCallbackAndCloses(string button, string called)
		{
			string log = "";
			// Enables the cancel button, which the "取消" case needs.
			MyAlert.cancelEnable = true;
			MyAlert.getInstance().showWindow("退出副本?", () => log += "ok", "提示", () => log += "cancel");
			GameServers.RunFrames(3);
			Assert.Equal("退出副本?", Taps.Text("myAlert/content/desLabel"));
			Assert.Equal("提示", Taps.Text("myAlert/content/Titlelabel"));

			Taps.ClickText(button, "myAlert");
			GameServers.RunFrames(2);
			// Checks only that the pressed button's callback ran first in the log.
			Assert.StartsWith(called, log);
			Assert.Null(Taps.Find("myAlertPanel"));
		}

		[Fact]
		public void NoticeWithoutCallbackHasNoButtonsAndClosesItself()
		{
			MyAlert.getInstance().showWindow("背包已满");
			GameServers.RunFrames(3);
			Assert.Null(Taps.Find("myAlert/content/mybutton"));
			// Runs 300 frames to wait out the alert's self-close before checking that its panel is
			// gone.
			GameServers.RunFrames(30 * 10);
			Assert.Null(Taps.Find("myAlertPanel"));
		}
	}
}
