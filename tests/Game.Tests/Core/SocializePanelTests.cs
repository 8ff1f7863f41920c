using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class SocializePanelTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public void Dispose() { servers.Dispose(); }

		// The socialize icon of the bottom bar opens its panel of the icons of type 1 in the config (friends, rank);
		// choosing one sends its "menuOpen" and folds the panel.
		[Fact]
		public void SocializeIconShowsTheConfiguredIconsAndFoldsOnAChoice()
		{
			PlayerData.getInstance().data.lvl = 10;
			ExpPanel.getInstance().callShow(10);
			GameServers.RunFrames(2);
			// The panel starts folded.
			Assert.Null(Taps.Find("ExpSocialize/SocializePanel"));

			Taps.Click("ExpPanel/ExpSocialize");
			Assert.NotNull(Taps.Find("SocializePanel/friends"));
			Assert.NotNull(Taps.Find("SocializePanel/rank"));
			// The achievement icon is not among the configured icons, so it is absent.
			Assert.Null(Taps.Find("SocializePanel/achievement"));

			Taps.Click("SocializePanel/rank");
			// Choosing an icon also folds the panel.
			Assert.Null(Taps.Find("ExpSocialize/SocializePanel"));
		}
	}
}
