using System;
using System.Reflection;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Mail
{
	[Collection("Engine")]
	public class MailTests : IDisposable
	{
		const string Pane = "readMail/content/";
		/// <summary>
		/// This class builds its own HUD parts instead of using HudServers.
		/// </summary>
		readonly GameServers servers = new GameServers();

		public MailTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners and the pooled mail items: start both again, as at start-up
			AppFacade.getInstance().RegisterProxy(new MailProxy());
			// A null pool is built again when next used.
			typeof(MailItemPool).GetField("pooledObjects", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			PlayerData.getInstance().data.lvl = 5;
			PlayerData.getInstance().data.sceneId = 10100;
			// MainPanel supplies topRight, which TopRightPanel needs.
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			new TopRightPanel(MainPanel.topRight);
		}

		public void Dispose()
		{
			// Windows left open would carry over into the next test.
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		static string Mail(int id, int type, string from, string title, int time, int read, int attach)
		{
			// One mail of a list reply. read and attach are 0 or 1, and field 8 is the same 60 for
			// all.
			return $"{{\"1\": {id}, \"2\": {type}, \"3\": \"{from}\", \"4\": \"{title}\", \"5\": {time}, \"6\": {read}, \"7\": {attach}, \"8\": 60}}";
		}

		void List(int waiting, params string[] mails)
		{
			// waiting is the count shown as "还有N封新邮件待收取".
			servers.Reply(11400301, $"[{{\"id\": 51400301, \"body\": {{\"1\": [{string.Join(",", mails)}], \"2\": {waiting}}}}}]");
		}

		// the HUD's mail icon opens the window, which asks for the list (the shipped reply: five mails, two waiting)
		static void Open()
		{
			Taps.Click("topRightPanel/mail");
			// mail4 sits on the second page, so the whole list is in.
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemPanels2/mail4") != null));
		}

		static void Read(string item, string title)
		{
			Taps.Click(item);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pane + "mailTitle") == title));
			GameServers.RunFrames(1);	// the pane's buttons start
		}

		static string Sprite(string path) { return Taps.Find(path).GetComponent<UISprite>().spriteName; }

		static void Confirm(string text)
		{
			// The wait is for the alert's text, then a frame before its button takes the tap.
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == text));
			GameServers.RunFrames(1);
			Taps.ClickText("确定", "myAlert");
		}

		[Fact]
		public void ListComesFourMailsAPageUnreadFirstAndADragTurnsThePage()
		{
			Open();
			Assert.Equal("标题：开服奖励", Taps.Text("itemPanels1/mail0/titleLab"));
			Assert.Equal("系统", Taps.Text("mail0/sendName"));
			// The time shows as local time, so the expected value is built the same way.
			Assert.Equal("时间：" + DateTimeOffset.FromUnixTimeSeconds(1767398400).LocalDateTime.ToString("yyyy-MM-dd HH:mm"), Taps.Text("mail0/timeLab"));
			Assert.Equal("[ff0000]3天0时", Taps.Text("mail0/lefttime"));
			Assert.Equal("张三", Taps.Text("mail1/sendName"));
			Assert.Equal("[ff0000]1时30分", Taps.Text("mail2/lefttime"));
			// A mail without an attachment has no take button.
			Assert.Null(Taps.Find("mail2/extractBtn"));
			// read mails after the unread ones, those with an attachment first
			Assert.Equal("已读", Taps.Text("mail3/stateLab"));
			Assert.Equal("haveReadMail", Sprite("mail3/mailIcon"));
			Assert.Equal("标题：拍卖行退回", Taps.Text("mail3/titleLab"));
			Assert.Equal("标题：谢谢帮忙", Taps.Text("itemPanels2/mail4/titleLab"));

			Assert.NotNull(Taps.Find("itemPage1/Selected"));
			// Dragging left by 200 turns to the next page.
			Player.Program.Run("drag mail0 -200 0");
			GameServers.RunFrames(2);
			Assert.NotNull(Taps.Find("itemPage2/Selected"));
			Assert.NotNull(Taps.Find("itemPage1/Normal"));
		}

		// A new mail's push (81400301) marks the HUD's mail icon while the mail window is closed; opening the window takes
		// the mark off, and a new mail then leaves none.
		[Fact]
		public void NewMailMarksTheHudsMailIconWhileTheWindowIsClosed()
		{
			bool pushed = false;
			// This listener sees the push even when no mark results.
			MsgUtil.addEventListener("81400301", evt => pushed = true);
			// 19900001 only serves to set off the push.
			servers.Reply(19900001, "[{\"id\": 81400301}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("topRightPanel/mail/tipsSprite") != null));
			Open();
			Assert.Null(Taps.Find("topRightPanel/mail/tipsSprite"));
			// Reset so the wait below is for the second push.
			pushed = false;
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => pushed));
			Assert.Null(Taps.Find("topRightPanel/mail/tipsSprite"));
		}

		// the tabs keep the unread or the read mails, on fewer pages
		[Fact]
		public void TabsShowTheUnreadOrTheReadMails()
		{
			Open();
			Taps.ClickText("未读", "tabContent");
			// The unread tab leaves mail3 out.
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail3") == null));
			Assert.Equal("李四", Taps.Text("mail2/sendName"));
			Taps.ClickText("已读", "tabContent");
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail2") == null));
			Assert.Equal("标题：谢谢帮忙", Taps.Text("mail1/titleLab"));
			GameServers.RunFrames(1);
			// The read mails fit on one page.
			Assert.Null(Taps.Find("itemPage2"));
		}

		[Fact]
		public void NewMailPushFetchesTheListAndTheMarkCountsTheMailsWaiting()
		{
			Open();
			Assert.Equal("还有2封新邮件待收取", Taps.Text("mail/content/gameObject"));
			// Replaces the list reply, so the window's next request gets these two mails with one
			// waiting.
			List(1, Mail(1006, 301, "赵六", "新邮件", 1767484800, 0, 0), Mail(1001, 302, "", "开服奖励", 1767398400, 0, 1));
			// The push arrives as the answer to 10100004, and it makes the window ask for the list
			// again.
			servers.Reply(10100004, "[{\"id\": 81400301}]");
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10100004));
			Assert.True(GameServers.RunUntil(() => Taps.Text("mail0/titleLab") == "标题：新邮件"));
			Assert.Equal("noReadMail", Sprite("mail0/mailIcon"));
			Assert.Equal("未读", Taps.Text("mail0/stateLab"));
			Assert.Equal("还有1封新邮件待收取", Taps.Text("mail/content/gameObject"));
			// Only two mails are left in the new list.
			Assert.Null(Taps.Find("mail2"));
		}

		[Fact]
		public void ReadingAMailShowsItsDetail()
		{
			Open();
			Read("mail1", "送你几块强化石");
			Assert.Equal("张三", Taps.Text(Pane + "sendName"));
			Assert.Equal("vip-3", Sprite(Pane + "vipSprite"));
			Assert.Equal("听说你在强化武器，这些强化石先拿去用。", Taps.Text(Pane + "contentArea/MailContent"));
			Assert.Equal("100", Taps.Text(Pane + "yblab"));
			Assert.Equal("5000", Taps.Text(Pane + "tbLab"));
			Assert.Equal("110010001", Sprite(Pane + "dragList/panel/list/item0/dragImage/icon"));
			Assert.Equal("5", Taps.Text(Pane + "dragList/panel/list/item0/dragImage/count"));
		}

		// a system mail names no sender and can't be answered; a detail of another mail than the one opened is not shown
		[Fact]
		public void SystemMailHasNoReplyAndOnlyTheOpenedMailIsShown()
		{
			Open();
			Taps.Click("mail0");
			// The detail reply is for another mail, so the pane keeps its empty title.
			GameServers.RunFrames(20);
			Assert.Equal("无标题", Taps.Text(Pane + "mailTitle"));
			Taps.Click("readMailPanel/frameGo/closeButton");
			// A detail reply for mail 1001 itself.
			servers.Reply(11400302, "[{\"id\": 51400302, \"body\": {\"1\": 1001, \"2\": 302, \"5\": \"开服奖励\", \"6\": \"欢迎\", \"7\": 50}}]");
			GameServers.RunFrames(2);
			Read("mail0", "开服奖励");
			Assert.Equal("系统", Taps.Text(Pane + "sendName"));
			Assert.Null(Taps.Find(Pane + "vipSprite"));
			Assert.False(Taps.Find(Pane + "replyBtn").GetComponent<Button>().enable);
		}

		[Fact]
		public void TakingTheAttachmentShowsTheMailAndListAgain()
		{
			Open();
			Read("mail1", "送你几块强化石");
			// Replies for after the take: a detail without money, and a list with the mail read.
			servers.Reply(11400302, "[{\"id\": 51400302, \"body\": {\"1\": 1002, \"2\": 301, \"3\": \"张三\", \"5\": \"送你几块强化石\", \"6\": \"拿去用\"}}]");
			List(0, Mail(1001, 302, "", "开服奖励", 1767398400, 0, 1), Mail(1002, 301, "张三", "送你几块强化石", 1767312000, 1, 0));
			Taps.Click(Pane + "tiquBtn");
			// The money fields are cleared from the new detail.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Pane + "yblab") == "0"));
			Assert.Equal("0", Taps.Text(Pane + "tbLab"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("mail1/stateLab") == "已读"));
			Assert.Null(Taps.Find("mail1/extractBtn"));
		}

		// a refused attachment changes nothing; "一键提取" takes them all and the list comes again
		[Fact]
		public void RefusedAttachmentChangesNothingAndTakingAllFetchesTheList()
		{
			Open();
			Read("mail1", "送你几块强化石");
			// The refused take leaves the mail as it was.
			servers.Reply(11400304, "[{\"id\": 51400304, \"error\": 1}]");
			servers.Reply(11400302, "[{\"id\": 51400302, \"body\": {\"1\": 1002, \"5\": \"送你几块强化石\"}}]");
			Taps.Click(Pane + "tiquBtn");
			// Frames for the refusal to arrive; the money stays at 100.
			GameServers.RunFrames(20);
			Assert.Equal("100", Taps.Text(Pane + "yblab"));
			Taps.Click("readMailPanel/frameGo/closeButton");

			// The list after taking everything, with nothing left to take.
			List(0, Mail(1001, 302, "", "开服奖励", 1767398400, 1, 0));
			Taps.Click("allExtractBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail1") == null));
			Assert.Null(Taps.Find("mail0/extractBtn"));
		}

		[Fact]
		public void DeletingAMailWithAnAttachmentAsksFirst()
		{
			Open();
			Read("mail1", "送你几块强化石");
			Taps.Click(Pane + "deleteBtn");
			// mail1 still holds its attachment, so deleting it asks first.
			Confirm("有附件尚未提取，确定删除吗？");
			// Four mails are left, all on one page.
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail4") == null));
			Assert.Null(Taps.Find("readMail"));
			Assert.Equal("标题：明天一起打副本", Taps.Text("mail1/titleLab"));
			Assert.Null(Taps.Find("itemPage2"));
		}

		// "删除已读" takes the read mails, "删除全部" all; without attachments among them nobody is asked; a refusal deletes nothing
		[Fact]
		public void DeletingReadThenAllAndARefusal()
		{
			Open();
			Taps.Click("deleteHaveReadMailBtn");
			// The read mails include one with an attachment, so this deletion asks too.
			Confirm("有附件尚未提取，确定删除吗？");
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail3") == null));
			Assert.Equal("李四", Taps.Text("mail2/sendName"));

			// The server refuses this deletion, so the list stays.
			servers.Reply(11400306, "[{\"id\": 51400306, \"error\": 1}]");
			Taps.Click("deleteAllMailBtn");
			Confirm("有附件尚未提取，确定删除吗？");
			GameServers.RunFrames(20);
			Assert.NotNull(Taps.Find("mail2"));

			servers.Reply(11400306, "[{\"id\": 51400306}]");
			List(0, Mail(1003, 301, "李四", "明天一起打副本", 1767225600, 1, 0));
			Taps.Click("allExtractBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("mail1") == null));
			// Nothing is left to take, so no alert comes before the deletion.
			Taps.Click("deleteAllMailBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("noMailTip") == "暂无邮件"));
			Assert.Null(Taps.Find("mail0"));
			Assert.Null(Taps.Find("myAlert"));
		}

		[Fact]
		public void ReplyWritesToTheSenderAndTheServersAnswerClosesTheWindow()
		{
			Open();
			Read("mail1", "送你几块强化石");
			Taps.Click(Pane + "replyBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("writeMail/content/sendNameInput/UILabel") == "张三"));
			Assert.Null(Taps.Find("readMail"));
			Player.Program.Run("type writeMail/content/contentInput 谢谢");
			// schemeBtn3 is the send button.
			Taps.Click("writeMail/schemeBtn3");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]邮件发送成功[-]"));
			GameServers.RunFrames(2);
			Assert.Null(Taps.Find("writeMail"));
		}

		[Fact]
		public void RefusedMailSaysSoAndStaysToBeSentAgain()
		{
			// Registered before the window opens, so the send gets the refusal.
			servers.Reply(11400307, "[{\"id\": 51400307, \"error\": 1}]");
			Open();
			Taps.Click("CreateMail");
			Assert.True(GameServers.RunUntil(() => Taps.Text("writeMail/schemeBtn3/label") == "发送"));
			Player.Program.Run("type writeMail/content/sendNameInput 张三");
			Player.Program.Run("type writeMail/content/contentInput 谢谢");
			Taps.Click("writeMail/schemeBtn3");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]邮件发送失败[-]"));
			GameServers.RunFrames(2);
			// The write window stays open with its send button.
			Assert.NotNull(Taps.Find("writeMail/schemeBtn3"));
		}
	}
}
