using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Game.Tests.Support;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests.Peak
{
	[Collection("Engine")]
	public class TeamTests : IDisposable
	{
		// Hears what the windows hand to the command, beside it.
		sealed class Sent : Mediator
		{
			public readonly List<INotification> heard = new List<INotification>();
			readonly string[] names;
			public Sent(params string[] names) : base("PeakSentInTest") { this.names = names; }
			public override IList<string> ListNotificationInterests() { return names; }
			public override void HandleNotification(INotification notification) { heard.Add(notification); }
		}

		readonly GameServers servers = new GameServers();

		public TeamTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new PeakVSProxy());
		}

		public void Dispose()
		{
			AppFacade.getInstance().RemoveMediator("PeakSentInTest");
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static void Type(string path, string text)
		{
			UIInput input = Taps.Find(path).GetComponent<UIInput>();
			input.isSelected = true;
			input.value = "";
			input.Insert(text);
		}

		[Fact]
		public void CreatingATeamSendsIconAndNameThenClosesAndAsksForTheTeam()
		{
			Sent sent = new Sent("sPeakCreateTeam", "rPeakMyTeamInfo");
			AppFacade.getInstance().RegisterMediator(sent);
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("peakVsCreateTeam"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("peakVsCreateTeam/content/team_3") != null));
			GameServers.RunFrames(40);
			Taps.Click("peakVsCreateTeam/content/team_3");
			Type("peakVsCreateTeam/content/input", "Dragon");
			Taps.ClickText("创建", "peakVsCreateTeam");
			Assert.True(GameServers.RunUntil(() => sent.heard.Count >= 2));
			Assert.Equal(new List<string> { "3", "Dragon" }, sent.heard[0].Body);
			Assert.Equal("天下第一", ((Proto.Proto50101501)sent.heard[1].Body).team_name);
			Assert.Null(Taps.Find("peakVsCreateTeam/content"));
		}
	}
}
