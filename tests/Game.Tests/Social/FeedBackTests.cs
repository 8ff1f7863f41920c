using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Social
{
	[Collection("Engine")]
	public class FeedBackTests : IDisposable
	{
		const string FeedBack = "customService/tabbed/contents/FeedBackPanel/";
		const string Reply = "customService/tabbed/contents/ReplyPanel/";
		readonly GameServers servers = new GameServers();

		public FeedBackTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once: a first
			// start-up here registers its own, and these proxies keep what they asked until the reply)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new FriendProxy());
			AppFacade.getInstance().RegisterProxy(new FeedBackProxy());
			PlayerData.getInstance().data.lvl = 10;
		}

		public void Dispose()
		{
			// Notices still queued would hold back the next test's.
			OperateAlert.getInstance().Dispose();	// notices still queued would hold back the next test's
			servers.Dispose();
		}

		static UIInput Title()
		{
			// Null until the page is built; the lookup is checked first so GetComponent is never
			// called on a missing object.
			return Taps.Find(FeedBack + "titleInput") == null ? null : Taps.Find(FeedBack + "titleInput").GetComponent<UIInput>();
		}

		static bool Says(string text)
		{
			// Notices come wrapped in the colour tags, so the whole tagged text is compared.
			return GameServers.RunUntil(() => Notice.Text() == "[ffee02]" + text + "[-]");
		}

		// The customer service button of the friend window's list opens the message page with the saved draft;
		// a message without a title is refused, a whole one is sent.
		[Fact]
		public void MessageFromTheFriendWindowWithItsDraft()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("friend/content/ButtonList/content/customService/label") == "客服"));
			Taps.Click("friend/content/ButtonList/content/customService");
			// The saved draft arrives as the title, with the suggestion box ticked.
			Assert.True(GameServers.RunUntil(() => Title() != null && Title().value == "任务卡住了"));
			Assert.True(Taps.Find(FeedBack + "suggestCk").GetComponent<CheckBox>().Selected);
			Assert.Equal("客服QQ：800012345", Taps.Text(FeedBack + "contactLabel"));

			// Emptied so the refusal of a message without a title can be seen; it is filled again
			// before sending.
			Title().value = "";
			Taps.ClickText("提交", FeedBack);
			Assert.True(Says("请输入标题"));

			Title().value = "卡任务";
			Taps.ClickText("提交", FeedBack);
			Assert.True(Says("提交成功，请留意客服回复"));
		}

		// The reply page lists the messages and reads the first; a reply is rated once, an unanswered one cannot be.
		[Fact]
		public void RepliesAreReadAndRated()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("customService"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("customService/tabbed/tabContent/myTabbutton/label") == "留言"));
			Taps.ClickText("客服回复", "customService/tabbed/tabContent");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Reply + "replyLabel") == "已修复，请更新后再试"));
			Assert.Equal("打副本时总是掉线", Taps.Text(Reply + "contentLabel"));
			Assert.Equal("BUG", Taps.Text(Reply + "contentType"));
			Assert.Equal("标题：建议", Taps.Text(Reply + "dragList/panel/list/item1/titleLabel"));

			// Two frames before rating, so the rate button responds.
			GameServers.RunFrames(2);
			Taps.ClickText("评价", Reply);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Reply + "commitBtn/label") == "已评价"));

			Taps.Click(Reply + "dragList/panel/list/item1");
			Assert.Equal("客服暂未回复，请耐心等待", Taps.Text(Reply + "replyLabel"));
			// An unanswered message has no rate button at all.
			Assert.Null(Taps.Find(Reply + "commitBtn"));
		}
	}
}
