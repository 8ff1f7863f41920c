/*
 * Drives real windows through the engine: a "menuOpen" notification with a ModuleParam opens a
 * module's window, a few frames let it build, and Taps reads or clicks its objects by path. Each
 * test gets its own GameServers, disposed after it.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class WindowFrameTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		[Fact]
		public void WindowOpensWithTheTitleOfItsModuleAndClosesByItsButton()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			GameServers.RunFrames(3);
			Assert.Equal("系统设置", Taps.Text("SettingWindowPanel/frameGo/titleLabel"));
			Assert.True(Taps.Find("SettingWindowPanel/Background").activeSelf);

			// Both the panel object and the entry ShowWin keeps for the module must be gone after
			// the close.
			Taps.Click("SettingWindowPanel/frameGo/closeButton");
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("SettingWindowPanel"));
			Assert.Null(ShowWin.getInstance().getWin("SettingWindow", false));
		}

		[Fact]
		public void LaterWindowIsDrawnAboveAndItsFrameAboveItsContent()
		{
			NumberWheel.getInstance().showWindow(10, 1);
			NoMoreTipsWindow.showPopup("frame", "text", () => { });
			GameServers.RunFrames(3);
			int wheel = Taps.Find("numberWheelPanel").GetComponent<UIPanel>().depth;
			int tips = Taps.Find("NoMoreTipsWindowPanel").GetComponent<UIPanel>().depth;
			// A larger UIPanel depth draws on top, so the window opened second must sit above the
			// first.
			Assert.True(tips > wheel);
			Assert.True(Taps.Find("NoMoreTipsWindowPanel/frameGo").GetComponent<UIPanel>().depth > tips);

			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow"));
			// The same module sent again with -1 closes the window opened just before it.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("SettingWindow", -1));
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("SettingWindowPanel"));
		}
	}
}
