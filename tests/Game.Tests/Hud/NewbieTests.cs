using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class NewbieTests : HudServers
	{
		public NewbieTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new FactionProxy());
			AppFacade.getInstance().RegisterProxy(new FuBenProxy());
		}

		public override void Dispose()
		{
			// A test may leave a guide running, for example through curGuideFun. It is ended so
			// the next test starts with none.
			NewBieUtil.GuideOver();
			base.Dispose();
		}

		// A function opening shows its icon and name (newbie and module config); after a tap (or 2 s) the icon flies to
		// the bottom bar, which opens, and the guided function's window follows (the faction list).
		[Fact]
		public void OpenedFunctionFliesToTheBarAndOpensItsWindow()
		{
			OpenHud();
			// Set before show(), so the window names this function.
			NewBieUtil.curGuideFun = "faction";
			NewBieOpenIconWindow guide = NewBieOpenIconWindow.getInstance();
			guide.show();
			GameServers.RunFrames(2);
			Assert.Equal("仙盟", Taps.Text("NewBieOpenIconWindow/gameObject/icon/nameText"));
			Taps.Click("NewBieOpenIconWindow");
			// The bottom bar opens on the tap itself, before the guided window comes.
			Assert.True(ExpPanel.isShow);
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionListWindow") != null));
			// Once the guided window is open, the icon window is gone.
			Assert.False(NewBieOpenIconWindow.isShow);
		}

		// The dungeon guide points at its challenge button, which opens the demon-slaying dungeons.
		[Fact]
		public void DungeonGuideLeadsToTheDungeons()
		{
			NewBieFuben.getInstance().showWindow("斩妖封魔", true);
			GameServers.RunFrames(2);
			Assert.Equal("斩妖封魔", Taps.Text("NewBieFuben/Titlelabel"));
			Taps.ClickText("挑战", "NewBieFuben");
			Assert.True(GameServers.RunUntil(() => Taps.Find("fuBenZhanYao") != null));
		}

		// A new skill is shown with its icon; going there closes the tip.
		[Fact]
		public void NewSkillShowsItsIcon()
		{
			NewBieSkill.getInstance().showWindow("技能开启", "100");
			GameServers.RunFrames(2);
			Assert.Equal("技能开启", Taps.Text("NewBieSkill/Titlelabel"));
			Assert.Contains(Taps.Find("NewBieSkill").GetComponentsInChildren<Transform>(), t => t.name == "100");
			Taps.ClickText("前往", "NewBieSkill");
			GameServers.RunFrames(1);
			Assert.Null(Taps.Find("NewBieSkill"));
		}

		// A newbie tip shows its text and the item it is about; its button goes to the shop and closes it.
		[Fact]
		public void NewbieTipShowsItsItem()
		{
			NewBieTips tip = NewBieTips.Instance;
			tip.showWindow("200000001", "经验丹可在商店买到");
			Assert.True(GameServers.RunUntil(() => tip.GetComponentInChildren<ToolImage>() != null && tip.GetComponentInChildren<ToolImage>().Value != null));
			Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text == "经验丹可在商店买到");
			Assert.Equal("200000001", tip.GetComponentInChildren<ToolImage>().Value.id);
			// The button sits under the tip's parent, so the search is scoped to the parent's
			// name.
			Taps.ClickText("前往商店", tip.transform.parent.name);
			GameServers.RunFrames(1);
			// In Unity a destroyed component compares equal to null, though the reference stays.
			Assert.True(tip == null);
		}

		// The newbie transfer names the map and counts 5 s down on its button, then transfers by itself (10400119).
		[Fact]
		public void NewbieTransferCountsDownAndGoes()
		{
			NewBieTransfer.getInstance().showWindow(new NewBieMapVo { mapId = 10100, mapName = "青云城", x = 2400, y = 3200 });
			GameServers.RunFrames(2);
			Assert.Equal("青云城", Taps.Text("NewBieTransfer/mapNamelabel"));
			Assert.Equal("传送(5)", Taps.Find("NewBieTransfer").GetComponentInChildren<Button>().label.text);
			// Registered before the count-down ends, so the automatic transfer finds its reply.
			servers.Reply(10400119, "[{\"id\": 80400901, \"body\": {\"1\": 10100, \"2\": 2400, \"3\": 3200}}]");
			// Another scene first, so the change to 10100 can be seen.
			PlayerData.getInstance().data.sceneId = 60100;
			// The longer limit covers the 5 s count-down.
			Assert.True(GameServers.RunUntil(() => Taps.Find("NewBieTransfer") == null, 8000));
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.sceneId == 10100));
			Assert.Equal(new Vector2(2400, 3200), GlobalVar.player.currentPoint);
		}

		// A newbie item effect blocks the screen (NewBieNothingWindow) while it flies to the role, then frees it.
		[Fact]
		public void NewbieEffectBlocksTheScreenWhileItFlies()
		{
			// The effect starts on construction and needs no further call.
			new NewBieEffect { data = new ActivityData { roleId = 7, category = "effects", srcCid = "yinDaoTiShi" } };
			Assert.True(GameServers.RunUntil(() => Taps.Find("NewBieNothingWindow/transparentBg") != null));
			// The blocking window stays up for the whole flight, hence the longer limit.
			Assert.True(GameServers.RunUntil(() => !NewBieNothingWindow.isShow, 8000));
		}
	}
}
