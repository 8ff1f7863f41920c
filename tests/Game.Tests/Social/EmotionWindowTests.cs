using System;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Social
{
	// The sworn panel's emotion button (SwornPanel, of the activity events, out of the build) calls
	// EmotionWindow.getInstance().showWindow(level): the properties of the level and of the next, from the sworn config.
	[Collection("Engine")]
	public class EmotionWindowTests : IDisposable
	{
		const string Win = "EmotionWindow/content/";
		readonly GameServers servers = new GameServers();

		/// <summary>
		/// Nothing is connected here; Dispose still resets the servers.
		/// </summary>
		public void Dispose() { servers.Dispose(); }

		[Fact]
		public void ShowsTheLevelsPropertiesAndTheNextOnes()
		{
			EmotionWindow.getInstance().showWindow(3);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "lblNowProp0") == "生命：300"));
			// The next level's value shows without its name.
			Assert.Equal("400", Taps.Text(Win + "lblNextProp0"));
			Assert.Equal("伤害加成：3%", Taps.Text(Win + "lblNowProp7"));
			Assert.Equal("4%", Taps.Text(Win + "lblNextProp7"));
		}

		[Fact]
		public void TheLastLevelHasNoNext()
		{
			// 20 is the last level here: the next column stays empty and its title is removed.
			EmotionWindow.getInstance().showWindow(20);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "lblNowProp0") == "生命：2000"));
			Assert.Null(Taps.Find(Win + "lblNext"));
			Assert.Equal("", Taps.Text(Win + "lblNextProp0"));
		}
	}
}
