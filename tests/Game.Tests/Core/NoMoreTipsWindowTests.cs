/*
 * Tests the "don't show again" memory of NoMoreTipsWindow.showPopup. A ticked confirm runs the
 * action and makes the next popup of the same kind run it straight away. An unticked confirm
 * leaves the window to show again. Dispose clears tipsDic2, which holds that remembered choice, so
 * later tests see the window again.
 */
using System;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class NoMoreTipsWindowTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose()
		{
			NoMoreTipsWindow.tipsDic2.Clear();
			servers.Dispose();
		}

		// Confirming with "don't show again" ticked runs the action, and the next ask of that kind runs it without a window.
		[Fact]
		public void TickedConfirmSkipsTheWindowNextTime()
		{
			int done = 0;
			// Turns on the checkbox row that the tick below clicks.
			NoMoreTipsWindow.boxShow = true;
			NoMoreTipsWindow.showPopup(NoMoreTipsWindow.WASH_EQUIP, "洗练要花100元宝", () => done++);
			GameServers.RunFrames(3);
			Assert.Equal("洗练要花100元宝", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));
			Assert.Equal("本次登录不再提示", Taps.Text("NoMoreTipsWindow/content/mycheckbox/label"));

			Taps.Click("NoMoreTipsWindow/content/mycheckbox");
			Taps.ClickText("确定", "NoMoreTipsWindow");
			GameServers.RunFrames(2);
			Assert.Equal(1, done);
			Assert.Null(Taps.Find("NoMoreTipsWindow"));

			// Same kind as before. done reaching 2 with no window found shows that the remembered
			// choice ran the action directly.
			NoMoreTipsWindow.showPopup(NoMoreTipsWindow.WASH_EQUIP, "洗练要花100元宝", () => done++);
			GameServers.RunFrames(2);
			Assert.Equal(2, done);
			Assert.Null(Taps.Find("NoMoreTipsWindow"));
		}

		[Fact]
		public void UntickedConfirmAsksAgain()
		{
			NoMoreTipsWindow.showPopup(NoMoreTipsWindow.PK_MODE, "切换模式?", () => { });
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "NoMoreTipsWindow");
			GameServers.RunFrames(2);
			NoMoreTipsWindow.showPopup(NoMoreTipsWindow.PK_MODE, "切换模式?", () => { });
			GameServers.RunFrames(3);
			// The label being present proves the window was shown again after an unticked confirm.
			Assert.Equal("切换模式?", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));
		}
	}
}
