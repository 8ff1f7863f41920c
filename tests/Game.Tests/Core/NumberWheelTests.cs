/*
 * Opens NumberWheel for 235 and waits for its wheels to settle. It then checks each wheel panel's
 * y position and confirms that "确定" passes NumberWheel.selectValue to the callback and closes the
 * panel.
 */
using System;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class NumberWheelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		// The wheels turn to the digits of the maximum; "确定" hands that count to the caller and closes.
		[Fact]
		public void WheelsStartAtTheMaximumAndConfirmHandsItOn()
		{
			int chosen = -1;
			NumberWheel.getInstance().showWindow(235, 1, () => chosen = NumberWheel.selectValue);
			// 60 frames let the wheels finish turning before their positions are read.
			GameServers.RunFrames(60);
			// Each wheel's y is 5 + 80 × its digit. For 235, the left, middle and right wheels
			// stop at 2, 3 and 5, giving 165, 245 and 405. A precision of 0 rounds before
			// comparing.
			Assert.Equal(5 + 80 * 2, Taps.Find("numberWheel/content/leftPanel").transform.localPosition.y, 0);
			Assert.Equal(5 + 80 * 3, Taps.Find("numberWheel/content/middlePanel").transform.localPosition.y, 0);
			Assert.Equal(5 + 80 * 5, Taps.Find("numberWheel/content/rightPanel").transform.localPosition.y, 0);

			Taps.ClickText("确定", "numberWheel");
			GameServers.RunFrames(2);
			Assert.Equal(235, chosen);
			Assert.Null(Taps.Find("numberWheelPanel"));
		}
	}
}
