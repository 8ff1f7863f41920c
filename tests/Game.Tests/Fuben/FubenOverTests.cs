using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Fuben
{
	// The server ends a dungeon with the push 80400906; the test has it answer a request, as it would after the last monster.
	[Collection("Engine")]
	public class FubenOverTests : IDisposable
	{
		readonly GameServers servers = new GameServers();

		public FubenOverTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
			PlayerData.getInstance().data.sceneId = 20301;
			PlayerData.getInstance().data.lvl = 30;
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			servers.Dispose();
		}

		void Over(int stars)
		{
			// "2": 95 shows as 01:35 (95 s is 1 min 35 s). "4" and "5" show as 300 and 1200.
			servers.Reply(10400903, "[{\"id\": 80400906, \"body\": {\"1\": " + stars + ", \"2\": 95, \"3\": [{\"1\": 110010001, \"3\": 2}], \"4\": 300, \"5\": 1200}}]");
			// Two frames pass before the request that draws the push.
			GameServers.RunFrames(2);
			ConnectionManager.getManager().getMainConnection().sendMsg(new BaseCmd(10400903));
		}

		static bool Shows(string path, string text)
		{
			GameObject go = Taps.Find(path);
			return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.gameObject.activeInHierarchy && l.text == text);
		}

		// Clearing shows the result (time, exp and copper counted up); then a card turned shows the award the server gives it; leaving exits.
		[Fact]
		public void ClearedDungeonShowsTheResultAndATurnedCard()
		{
			Over(2);
			Assert.True(GameServers.RunUntil(() => Shows("FuBenOverPopup", "1200") && Shows("FuBenOverPopup", "300")));
			Assert.True(Shows("FuBenOverPopup", "01:35"));
			Taps.Click("FuBenOverPopup/content/ok");
			// All four cards must exist before one is turned.
			Assert.True(GameServers.RunUntil(() => UnityEngine.Object.FindObjectsOfType<PlayCard>().Length == 4 && Taps.Find("card1") != null));
			GameServers.RunFrames(2);
			PlayCard first = Taps.Find("FuBenOverPopup/content").GetComponentsInChildren<PlayCard>()[0];
			Taps.Click(first.transform.Find("card1").gameObject);
			// Wait until the turned card holds an item.
			Assert.True(GameServers.RunUntil(() => first.GetComponentInChildren<ToolImage>() != null && first.GetComponentInChildren<ToolImage>().Value != null));
			// 110010002 comes from the card's own reply, not from the 110010001 listed in the
			// result.
			Assert.Equal("110010002", first.GetComponentInChildren<ToolImage>().Value.id);
			Taps.Click("FuBenOverPopup/content/leave");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 10100 && Taps.Find("FuBenOverPopup") == null));
		}

		// Ending without a star is a failure: the fail popup counts down and leaves the dungeon by itself.
		[Fact]
		public void FailureCountsDownAndLeaves()
		{
			// Zero stars makes this a failure.
			Over(0);
			// The countdown starts at 4 seconds; the popup then leaves the dungeon by itself.
			Assert.True(GameServers.RunUntil(() => Taps.Text("fubenFail/content/desLabel") == "挑战失败，4秒后退出副本"));
			Assert.True(FuBenUtil.isfail);
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 10100 && Taps.Find("fubenFail") == null));
		}
	}
}
