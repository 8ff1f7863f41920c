/*
 * Tests NumTextInput together with NumberCountWindow. A tap on the input opens the window. The
 * typed text is confirmed with "确定". The input's numTxt then shows the count capped at setMax, and
 * confirmCallBack fires.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class NumberCountWindowTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		// A count input opens the window on a tap; the typed count comes back capped at the input's maximum.
		[Theory]
		[InlineData("7", "7")]
		[InlineData("250", "99")]
		public void TypedCountComesBackToTheInputWithinItsMax(string typed, string shown)
		{
			GameObject go = new GameObject("countInput");
			go.transform.parent = DataUtils.getWindowUIGo.transform;
			NumTextInput count = go.AddComponent<NumTextInput>();
			count.setMax(99);
			bool confirmed = false;
			count.confirmCallBack = () => confirmed = true;

			Taps.Click("countInput");
			GameServers.RunFrames(3);
			UIInput input = Taps.Find("NumberCountWindow").GetComponentInChildren<UIInput>();
			// The input is selected and emptied first, so that Insert types into an empty field
			// the way a player would.
			input.isSelected = true;
			input.value = "";
			input.Insert(typed);
			Taps.ClickText("确定", "NumberCountWindow");

			Assert.True(confirmed);
			// "250" exceeds the maximum of 99, so the input shows "99". "7" passes through
			// unchanged.
			Assert.Equal(shown, Taps.Text("countInput/numTxt"));
			Assert.Null(Taps.Find("NumberCountWindow"));
		}
	}
}
