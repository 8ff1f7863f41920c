using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.FactionEvents
{
	/// <summary>
	/// Tests in the "Engine" collection run serially because they share static game state.
	/// </summary>
	[Collection("Engine")]
	public class FactionProtectTests : IDisposable
	{
		const string Win = "factionProtect/content/";
		readonly GameServers servers = new GameServers();

		public FactionProtectTests()
		{
			servers.Connect();
			// the reset took the proxy's reply listeners: register it again, as at start-up
			AppFacade.getInstance().RegisterProxy(new FactionProtectProxy());
			// This nickname marks the player's own rank row, drawn green.
			PlayerData.getInstance().data.nickname = "Hero01";
			// A fresh FactionVo starts each test at the default position, unless the test sets
			// one.
			PlayerData.getInstance().data.factionVo = new FactionVo();
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();
			if (FactionProtectTipPanel.isShow) FactionProtectTipPanel.getInstance().destroy();
			servers.Dispose();
		}

		void State(int state, int mode)
		{
			// In the interpolated string the doubled braces are literal JSON braces; only state
			// and mode are filled in.
			servers.Reply(10400312, $"[{{\"id\": 50400312, \"body\": {{\"1\": {state}, \"2\": {mode}}}}}]");
		}

		// an icon of the faction hall, as the faction window's tab holds it
		internal static void ClickHallIcon(string icon)
		{
			GameObject tab = new GameObject("hall");
			tab.transform.parent = DataUtils.getWindowUIGo.transform;
			tab.AddComponent<HallPanel>();
			// Give HallPanel three frames to build its icons before one is clicked.
			GameServers.RunFrames(3);
			Taps.Click("hall/" + icon);
		}

		// the hall's guard icon opens the window, which asks the state
		static void Open(string state)
		{
			ClickHallIcon("factionGuard");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "stateLabel") == state));
			GameServers.RunFrames(2);
		}

		const string Rank = "factionProtectRank/content/dragList/panel/list/";

		// the cell's labels carry no names: its texts in order
		static string Row(string item)
		{
			GameObject go = Taps.Find(Rank + item);
			// Returns null while the cell is missing, so RunUntil can keep polling.
			return go == null ? null : string.Join(" ", go.GetComponentsInChildren<UILabel>().Select(l => l.text));
		}

		static bool Enabled(string button) { return Taps.Find(Win + button).GetComponent<Button>().enable; }

		// Running (the shipped reply, hard mode): entering closes the window and the tip panel shows the wave the server pushes.
		[Fact]
		public void EnteringARunningGuardShowsItsWaveTips()
		{
			// With no State reply set, the servers' own answer is used: running, in hard mode.
			Open("仙盟守护进行中");
			Assert.NotNull(Taps.Find(Win + "diffBtn/hangBtnClick"));
			Assert.False(Enabled("openBtn"));
			Taps.Click(Win + "enterBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("FactionProtectTipPanel/boTxt") == "当前波数：第1波"));
			Assert.Equal("剩余时间：10:00", Taps.Text("FactionProtectTipPanel/timeTxt"));
			Assert.Equal("剩余怪物：18/20", Taps.Text("FactionProtectTipPanel/monsterTxt"));
			Assert.Equal("难度：困难", Taps.Text("FactionProtectTipPanel/type"));
			Assert.Null(Taps.Find("factionProtect"));
		}

		// Only the leader may open a guard not yet open; a running one may be entered; an ended one neither.
		[Theory]
		[InlineData(40, 0, "仙盟守护未开启", true, false)]
		[InlineData(10, 0, "仙盟守护未开启", false, false)]
		[InlineData(10, 1, "仙盟守护进行中", false, true)]
		[InlineData(40, 2, "今日仙盟守护已结束", false, false)]
		public void OpenAndEnterFollowTheStateAndPosition(int position, int state, string label, bool open, bool enter)
		{
			// From the cases: position 40 may open a guard that is not yet open, and 10 may not.
			PlayerData.getInstance().data.factionVo.position = position;
			State(state, 0);
			Open(label);
			Assert.Equal(open, Enabled("openBtn"));
			Assert.Equal(enter, Enabled("enterBtn"));
		}

		// The leader picks hell and opens it; the window asks the state again and shows it running.
		[Fact]
		public void LeaderOpensTheChosenDifficulty()
		{
			PlayerData.getInstance().data.factionVo.position = 40;
			State(0, 0);
			Open("仙盟守护未开启");
			Taps.Click(Win + "hellBtn");
			Assert.NotNull(Taps.Find(Win + "hellBtn/hangBtnClick"));
			// The next state reply is set before the click, so the state asked again after opening
			// reads running.
			State(1, 2);
			Taps.Click(Win + "openBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Win + "stateLabel") == "仙盟守护进行中"));
			GameServers.RunFrames(2);
			Assert.True(Enabled("enterBtn"));
		}

		// The rank icon opens the rank: rank, name, score, the player's own row in green.
		[Fact]
		public void RankIconListsTheGuardRank()
		{
			Open("仙盟守护进行中");
			Taps.Click(Win + "factionProtectTipBg");
			Assert.True(GameServers.RunUntil(() => Row("item1") == "2 Hero01 9600"));
			Assert.Equal("1 碧瑶 12800", Row("item0"));
			Assert.Equal(Color.green, Taps.Find(Rank + "item1").GetComponentInChildren<UILabel>().color);
			Assert.Equal(Color.white, Taps.Find(Rank + "item0").GetComponentInChildren<UILabel>().color);
		}
	}
}
