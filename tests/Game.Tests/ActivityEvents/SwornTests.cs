using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.ActivityEvents
{
	// 结义 ("Sworn", a tab of the socialize windows): the brotherhood panel (10101702), changing the oath (10101703),
	// parting company (10101705); and the server's asking to swear (80101701) answered from the confirm panel (10101701).
	[Collection("Engine")]
	public class SwornTests : IDisposable
	{
		const string Panel = "SwornPanel/";
		readonly GameServers servers = new GameServers();

		public SwornTests()
		{
			servers.Connect();
			// the reset took the proxies' reply listeners: register them again, as at start-up (once)
			AppFacade.getInstance();
			MsgUtil.removeAllEventListener();
			AppFacade.getInstance().RegisterProxy(new SwornProxy());
			// Level 35 is past the 30 that swearing needs; the last ask drops it to 20 so that it
			// is refused.
			PlayerData.getInstance().data.lvl = 35;
		}

		public void Dispose()
		{
			PopupUtil.closeAllWin();	// the answer opens the NPC talk
			OperateAlert.getInstance().Dispose();
			servers.Dispose();
		}

		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("Sworn"));
			// Level 3, friendship 210, and the 300 the next level needs, one per line.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "lblFriendshipValue") == "3\n210\n300"));
			GameServers.RunFrames(2);
		}

		// The panel shows the level, friendship, what the next level needs and the oath (kept by its input); the oath is
		// sent and the panel asked again.
		[Fact]
		public void BrotherhoodShowsAndTheOathChanges()
		{
			bool changed = false;
			// Added before Open, so the answer to 10101703 is not missed.
			MsgUtil.addEventListener("50101703", evt => changed = true);
			Open();
			Assert.Equal("不求同年同月同日生", Taps.Text(Panel + "contentInput/UILabel"));
			// The panel asked again after the oath gets this answer, so friendship 260 in place of
			// 210 shows that it was asked.
			servers.Reply(10101702, "[{\"id\": 50101702, \"body\": {\"1\": 3, \"2\": [{\"1\": 8001, \"2\": \"林月如\"}, {\"1\": 8002, \"2\": \"李逍遥\"}], \"3\": \"但求同年同月同日死\", \"4\": 260}}]");
			Taps.Click(Panel + "btnSetOath");
			Assert.True(GameServers.RunUntil(() => changed && Taps.Text(Panel + "lblFriendshipValue") == "3\n260\n300"));
		}

		// Parting company asks twice; confirmed, it is sent and the window closes.
		[Fact]
		public void PartingCompanyAsksTwiceAndCloses()
		{
			Open();
			Taps.Click(Panel + "btnPartCompany");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "解除结义后情谊将清空，确定要解除吗？"));
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "再次确认：真的要解除结义吗？"));
			GameServers.RunFrames(2);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Find("Sworn") == null && !SwornUtil.isSworned));
		}

		// Asked by the server, the confirm panel names the team; agreeing sends the answer (below level 30 it only alerts).
		[Fact]
		public void AskedToSwearTheConfirmPanelAnswers()
		{
			bool answered = false;
			// The agreed answer comes back under 10101701, the id the listener below waits on.
			servers.Reply(10101701, "[{\"id\": 10101701}]");
			MsgUtil.addEventListener("10101701", evt => answered = true);
			// Sending 19900001 below makes the server answer with 80101701, the ask to swear.
			servers.Reply(19900001, "[{\"id\": 80101701, \"body\": {\"1\": [\"林月如\", \"李逍遥\"]}}]");
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("SwornConfirmPanel/Yes") != null));
			Taps.Click("SwornConfirmPanel/Yes");
			Assert.True(GameServers.RunUntil(() => answered));
			Assert.Null(Taps.Find("SwornConfirmPanel"));

			PlayerData.getInstance().data.lvl = 20;
			// The answer set for 19900001 serves this second send too, so the panel is asked
			// again.
			ConnectionManager.getConnection("default").sendMsg<BaseCmd>(new BaseCmd(19900001));
			Assert.True(GameServers.RunUntil(() => Taps.Find("SwornConfirmPanel/Yes") != null));
			Taps.Click("SwornConfirmPanel/Yes");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]等级达到30级才能结义[-]"));
		}

		// The missions tab (10101707) shows each brother's kills left; the first chest, reached, previews its award and
		// draws it (10101708), after which the missions are asked again and the chest shows open.
		[Fact]
		public void MissionChestPreviewsAndDrawsItsAward()
		{
			Open();
			Taps.ClickText("结义任务", "Sworn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("SwornMissionPanel") != null
				&& Taps.Find("SwornMissionPanel").GetComponentsInChildren<UILabel>().Any(l => l.name == "mission" && l.text == "[ff0000]还需击杀15/20只山贼[-]")));
			GameServers.RunFrames(2);
			// The component is kept: after the draw, the same chest's sprite turns to chest_open.
			UIAtlasSimpleBg chest = Taps.Find("SwornMissionPanel/bar").GetComponentsInChildren<UIAtlasSimpleBg>().First(b => b.spriteName == "chest_close");
			Taps.Click(chest.gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Text("SwornChestPreview/lblTitle") == "3星宝箱"));
			Assert.NotNull(Taps.Find("SwornChestPreview/image0"));

			// The missions asked again after the draw get this answer, which shows the chest open.
			servers.Reply(10101707, "[{\"id\": 50101707, \"body\": {\"1\": [{\"1\": 1}], \"2\": [\"云天河\", \"林月如\", \"李逍遥\"], \"3\": 4, \"4\": [0]}}]");
			GameServers.RunFrames(2);
			Taps.ClickText("领取", "SwornChestPreview");
			Assert.True(GameServers.RunUntil(() => chest.spriteName == "chest_open"));
		}
	}
}
