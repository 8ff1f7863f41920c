using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Social
{
	// The chat window from a friend's private chat: its channel button changes the channel spoken in;
	// the horn without horns in the bag offers to buy some.
	[Collection("Engine")]
	public class ChatTests : IDisposable
	{
		const string Channel = "ChatWindow/content/inputBar/inputBg/channelBg/channel";
		readonly GameServers servers = new GameServers();

		public ChatTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new FriendProxy());
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().RegisterProxy(new MallProxy());
			// A static flag: a horn chosen in an earlier test would otherwise still be set.
			ChatUtil.isHorn = false;
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			// The bag must be in before the horn is chosen, or the check for horns in the bag has
			// no data.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));

			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("friend"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("friend/tabbed/contents/FriendPanel/dragList/panel/list/item0/playerNameLabel") == "李逍遥"));
			Taps.Click("friend/tabbed/contents/FriendPanel/dragList/panel/list/item0");
			// Two frames for the friend menu to build before its button is tapped.
			GameServers.RunFrames(2);
			Taps.ClickText("私聊", "FriendMenu");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Channel + "/channelLabel") == "李逍遥"));
			Assert.Equal(2001L, chatMsgData.currentChatPerson);
			// Two frames let the chat window settle before a test taps the channel button.
			GameServers.RunFrames(2);
		}

		public void Dispose()
		{
			// Notices still queued would hold back the next test's.
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		// opens the channel list and taps the channel of that index (0 horn, 1 world, 2 faction, 3 team)
		static void Choose(int index)
		{
			Taps.Click(Channel);
			// Each channel entry is a label named by its index, so the index string picks it.
			Taps.Click(Taps.Find(Channel).GetComponentsInChildren<UILabel>().First(l => l.name == index.ToString()).gameObject);
		}

		[Fact]
		public void ChannelButtonChangesTheChannel()
		{
			Choose(2);
			Assert.Equal("帮派", Taps.Text(Channel + "/channelLabel"));
			Assert.Equal(2, chatMsgData.currentChannel);
			// Choosing a channel drops the private chat partner, so the person goes from 2001 to
			// 0.
			Assert.Equal(0L, chatMsgData.currentChatPerson);
			Assert.False(Taps.Find(Channel).GetComponentsInChildren<UILabel>().Any(l => l.name == "3"));	// the list folds
			Assert.Null(Taps.Find("ToolUseWindow"));
		}

		// Choosing the horn without horns opens the horn window; ten more and buying asks the mall's usual shop,
		// and with the horns in the bag the horn is chosen without asking.
		[Fact]
		public void HornWithoutHornsBuysSome()
		{
			Choose(0);
			Assert.Equal("喇叭", Taps.Text(Channel + "/channelLabel"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("ToolUseWindow/content/titleLabel") == "购买喇叭"));
			GameServers.RunFrames(2);
			Taps.Click("ToolUseWindow/content/batchAdd");
			// batchAdd adds ten to the starting 1, giving 11.
			Assert.Equal(11, Taps.Find("ToolUseWindow/content/numInput").GetComponent<NumTextInput>().text);
			int bought = 0;
			// Counts purchase answers, so the single buy can be told from a repeated one.
			MsgUtil.addEventListener("50100402", evt => bought++);
			// One reply holds both the purchase answer and a bag update that puts 11 horns
			// (110030001) in the bag.
			servers.Reply(10100402, "[{\"id\": 50100402}, {\"id\": 80100301, \"body\": {\"1\": 2, \"2\": [{\"1\": 1, \"2\": {\"1\": 110030001, \"2\": 5, \"3\": 11}}]}}]");
			Taps.ClickText("购买", "ToolUseWindow");
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getVoInBag(ChatUtil.HORN_ID).counts == 11));
			Assert.Equal(1, bought);
			Assert.Null(Taps.Find("ToolUseWindow"));

			// Leaving the horn and choosing it again repeats the check, now with 11 horns in the
			// bag.
			Choose(1);
			Choose(0);
			GameServers.RunFrames(5);
			Assert.Null(Taps.Find("ToolUseWindow"));
		}
	}
}
