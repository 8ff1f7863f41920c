using System;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace Game.Tests.Peak
{
	// The peak tests' common start: the stand-in servers, the connection, the peak proxy listening once, the main HUD's anchors.
	public abstract class PeakTest : IDisposable
	{
		// Hears notifications beside the command and the windows.
		protected sealed class Heard : Mediator
		{
			/// <summary>
			/// The notifications heard, in the order they came.
			/// </summary>
			public readonly List<INotification> list = new List<INotification>();
			readonly string[] names;
			/// <summary>
			/// The fixed name allows one Heard at a time. Each test registers at most one, and
			/// Dispose removes it by this name.
			/// </summary>
			public Heard(params string[] names) : base("PeakHeardInTest") { this.names = names; }
			public override IList<string> ListNotificationInterests() { return names; }
			public override void HandleNotification(INotification notification) { list.Add(notification); }
		}

		protected readonly GameServers servers = new GameServers();
		protected readonly AppFacade facade = AppFacade.getInstance();

		protected PeakTest()
		{
			servers.Connect();
			// the facade's start-up (on first use) registered the proxies; the reset took their listeners: one peak proxy listens again
			MsgUtil.removeAllEventListener();
			facade.RegisterProxy(new PeakVSProxy());
			// 100001 is the player's role in the team replies, the leader in the shipped ones.
			PlayerData.getInstance().data.roleId = 100001;
			// 10100 is the scene outside the contest; the scene tests go back to it to see the
			// contest panels leave.
			PlayerData.getInstance().data.sceneId = 10100;
			// The HUD that the peak windows and the top bar hang from.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
		}

		public void Dispose()
		{
			// The facade lives across tests, so the mediator has to go before the next test hears
			// under the same name.
			facade.RemoveMediator("PeakHeardInTest");
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		/// <summary>
		/// Starts hearing the named notifications from here on; the list fills as they are sent.
		/// </summary>
		protected Heard Hear(params string[] names)
		{
			Heard heard = new Heard(names);
			facade.RegisterMediator(heard);
			return heard;
		}

		// The contest's icon on the main HUD opens its window (level 30: icons above the player's level stay off).
		protected void OpenFromHud()
		{
			PlayerData.getInstance().data.lvl = 30;
			// The top-right icons are built after the level is raised, so the contest's icon is
			// on.
			new TopRightPanel(MainPanel.topRight);
			Taps.Click("activityIconPanel/100000044");
		}

		/// <summary>
		/// Opens a window by name, the way the menu does, without going through the HUD.
		/// </summary>
		protected void Open(string window)
		{
			facade.SendNotification("menuOpen", new ModuleParam(window));
		}

		// what the player's "type" does: select the input, clear it, type key by key
		protected static void Type(string path, string text)
		{
			UIInput input = Taps.Find(path).GetComponent<UIInput>();
			input.isSelected = true;
			// Clearing first keeps the typed text from joining a hint or an earlier value.
			input.value = "";
			input.Insert(text);
		}

		// Taps the button showing the text under the object of the path, once it shows.
		protected static void Tap(string text, string under)
		{
			// A missing button fails here with its text named, rather than the click doing
			// nothing.
			if (!Shows(under, text)) throw new InvalidOperationException("no \"" + text + "\" under " + under);
			Taps.ClickText(text, under);
		}

		// Whether a label under the object of the path shows the text (waiting for it up to 30 s).
		protected static bool Shows(string under, string text)
		{
			return GameServers.RunUntil(() => Has(under, text));
		}

		// Whether the text has left (waiting for it up to 30 s).
		protected static bool Gone(string under, string text)
		{
			return GameServers.RunUntil(() => !Has(under, text));
		}

		/// <summary>
		/// Only labels active in the hierarchy count, so a hidden label with the same text never
		/// passes.
		/// </summary>
		static bool Has(string under, string text)
		{
			GameObject root = Taps.Find(under);
			return root != null && root.GetComponentsInChildren<UILabel>().Any(l => l.gameObject.activeInHierarchy && l.text == text);
		}
	}
}
