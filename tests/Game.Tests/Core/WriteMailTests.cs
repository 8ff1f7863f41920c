using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Game.Tests.Support;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests.Core
{
	[Collection("Engine")]
	public class WriteMailTests : IDisposable
	{
		// Hears "sSendMail", where the window hands the mail on (sending and its answer: Mail/MailTests).
		sealed class MailArea : Mediator
		{
			/// <summary>
			/// Holds each mail handed on. A body that is not a MailInfoVO is added as null.
			/// </summary>
			public readonly List<MailInfoVO> sent = new List<MailInfoVO>();
			public MailArea() : base("MailAreaInTest") { }
			public override IList<string> ListNotificationInterests() { return new List<string> { "sSendMail" }; }
			public override void HandleNotification(INotification notification) { sent.Add(notification.Body as MailInfoVO); }
		}

		readonly GameServers servers = new GameServers();
		readonly MailArea mail = new MailArea();

		public WriteMailTests()
		{
			// The mediator is removed by its name in Dispose, so the next test's own instance can
			// register.
			AppFacade.getInstance().RegisterMediator(mail);
		}

		public void Dispose()
		{
			AppFacade.getInstance().RemoveMediator(mail.MediatorName);
			servers.Dispose();
		}

		// what the player's "type" does: select the input, clear it, type key by key
		static void Type(string path, string text)
		{
			UIInput input = Taps.Find(path).GetComponent<UIInput>();
			input.isSelected = true;
			input.value = "";
			input.Insert(text);
		}

		/// <summary>
		/// The title's default "无标题" shows once the window is ready for typing. An empty receiver
		/// leaves the name input untouched.
		/// </summary>
		static void OpenAndWrite(string receiver)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("writeMail"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("writeMail/content/titleInput/UILabel") == "无标题"));
			if (receiver != "") Type("writeMail/content/sendNameInput", receiver);
			Type("writeMail/content/contentInput", "明天一起打副本");
			// The send button is clicked only once its label reads "发送".
			Assert.True(GameServers.RunUntil(() => Taps.Text("writeMail/schemeBtn3/label") == "发送"));
			Taps.Click("writeMail/schemeBtn3");
		}

		// The friend icon lists the friends (10100160); a tap on one makes him the receiver and the list goes.
		[Fact]
		public void ChosenFriendIsTheReceiver()
		{
			// This test alone connects, because the friend list comes from the server's reply.
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new FriendProxy());
			AppFacade.getInstance().RemoveMediator(FriendMediator.NAME);	// an earlier test's friend window left it, on no view
			// The player's friend list is emptied, so the friend shown can only come from the
			// reply.
			PlayerData.getInstance().data.friendList = new FriendListVO();
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("writeMail"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("writeMail/content/titleInput/UILabel") == "无标题"));
			Taps.Click("writeMail/content/chatFriend");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FriendPopup/content/dragList/panel/list/item0/playerNameLabel") == "李逍遥"));
			Taps.Click("FriendPopup/content/dragList/panel/list/item0");
			Assert.True(GameServers.RunUntil(() => Taps.Find("FriendPopup") == null && Taps.Text("writeMail/content/sendNameInput/UILabel") == "李逍遥"));
		}

		[Fact]
		public void EmptyReceiverSendsNothing()
		{
			OpenAndWrite("");
			GameServers.RunFrames(5);
			// Nothing is handed to "sSendMail", and the window stays open.
			Assert.Empty(mail.sent);
			Assert.NotNull(Taps.Find("writeMail"));
		}
	}
}
