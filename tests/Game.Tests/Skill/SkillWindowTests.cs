using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Skill
{
	[Collection("Engine")]
	public class SkillWindowTests : IDisposable
	{
		const string Des = "skill/SkillDesPanel/", Page = "skillGrid/Page 1/";
		readonly GameServers servers = new GameServers();

		public SkillWindowTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new SkillProxy());
			PlayerData.getInstance().data.lvl = 5;
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.sceneId = 10100;
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
		}

		public void Dispose()
		{
			// Closes every window so none carries into the next test of the collection.
			PopupUtil.closeAllWin();
			PlayerData.getInstance().data.career = 0;
			SkillDataCenter.Reset();
			servers.Dispose();
		}

		// The bottom bar's role icon opens the role window, whose 技能 tab opens the skill window: the skill list of
		// 10400701 fills it, the first skill chosen, the scheme's skills in its row.
		static void Open()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpRole");
			// The tab may not exist in the first frames, so it is looked up and clicked each frame
			// until the skill panel opens.
			Assert.True(GameServers.RunUntil(() => { GameObject tab = Taps.Find("playerInfo/content/ButtonList/content/skill"); if (tab != null) Taps.Click(tab); return Taps.Find("skill/SkillDesPanel") != null; }));
			// Filled means both the first skill's level and the upgrade label are there. Earlier,
			// the choices below would find an empty window.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Des + "lvlLab") == "等级：1" && Taps.Find(Des + "gameObject/skillUpgrade/label") != null));
		}

		// Pressing a skill of the list (by its place) chooses it.
		static void Choose(int cell)
		{
			GameObject item = Taps.Find(Page + cell).GetComponentInChildren<SkillItem>().gameObject;
			// Choosing needs a press followed by a release, both sent straight to the item.
			item.SendMessage("OnPress", true);
			item.SendMessage("OnPress", false);
		}

		static string[] CellTexts(int cell)
		{
			return Array.ConvertAll(Taps.Find(Page + cell).GetComponentsInChildren<UILabel>(), l => l.text);
		}

		[Fact]
		public void WindowShowsTheLearnedSkillsTheSchemeAndTheChosenOne()
		{
			Open();
			Assert.Equal("[044d83]破军斩[-]", Taps.Text(Des + "nameLab"));
			// A learned skill shows its level in the name and an empty second label. The next two
			// show what they need to be learned.
			Assert.Equal(new[] { "疾风刺(Lv.2)", "" }, CellTexts(2));
			Assert.Equal(new[] { "烈焰斩", "10级可学" }, CellTexts(3));
			Assert.Equal(new[] { "天雷破", "1转1级可学" }, CellTexts(4));
			// Place 0 of the scheme holds 411110002; place 1 is empty, shown by a child named 0.
			Assert.NotNull(Taps.Find("schemeGO/0/411110002"));
			Assert.NotNull(Taps.Find("schemeGO/1/0"));

			Choose(2);
			Assert.Equal("[044d83]疾风刺[-]", Taps.Text(Des + "nameLab"));
			Assert.Equal("等级：2", Taps.Text(Des + "lvlLab"));
			Assert.Equal("状态：已学习", Taps.Text(Des + "skillState"));
			Assert.Equal("消耗法力：14", Taps.Text(Des + "cost"));
			Choose(1);
			Assert.Equal("状态：已部署", Taps.Text(Des + "skillState"));
			Choose(5);
			Assert.Equal("状态：未学习", Taps.Text(Des + "skillState"));
			Assert.Equal("被动技能", Taps.Text(Des + "skillType"));
			// A passive skill has no cost label at all.
			Assert.Null(Taps.Find(Des + "cost"));
		}

		// The upgrade button asks 10400711: its answer raises the skill's level in the list and the description;
		// an error code leaves it.
		[Fact]
		public void UpgradeRaisesTheLevelAndAnErrorLeavesIt()
		{
			Open();
			Choose(1);
			// Error 3 marks the answer as refused. Twenty fixed frames are run because there is
			// nothing to wait for: the level must stay at 1.
			servers.Reply(10400711, "[{\"id\": 50400711, \"error\": 3, \"body\": {\"1\": 411110002, \"2\": 2, \"3\": 30}}]");
			Taps.Click(Des + "gameObject/skillUpgrade");
			GameServers.RunFrames(20);
			Assert.Equal("等级：1", Taps.Text(Des + "lvlLab"));

			servers.Reply(10400711, "[{\"id\": 50400711, \"body\": {\"1\": 411110002, \"2\": 2, \"3\": 30}}]");
			Taps.Click(Des + "gameObject/skillUpgrade");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Des + "lvlLab") == "等级：2"));
			Assert.Equal(new[] { "裂地击(Lv.2)", "" }, CellTexts(1));
			// Field "3" of the answer becomes SkillDataCenter.savvy: 30 here.
			Assert.Equal(30, SkillDataCenter.savvy);
		}

		// A skill above the player's level is not learned: the button only says so. At the last level the
		// upgrade part is hidden and the next effect says it is full.
		[Fact]
		public void TooHighASkillIsRefusedAndTheLastLevelHidesTheUpgrade()
		{
			Open();
			Choose(3);
			// No reply is queued: the refusal is shown without an answer from the server.
			Taps.Click(Des + "gameObject/skillUpgrade");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]等级不足，不能学习[-]"));

			Choose(2);
			// The answer jumps straight to 5, which the test treats as the last level.
			servers.Reply(10400711, "[{\"id\": 50400711, \"body\": {\"1\": 411110003, \"2\": 5, \"3\": 0}}]");
			Taps.Click(Des + "gameObject/skillUpgrade");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Des + "lvlLab") == "等级：5"));
			Assert.Equal("下一级：已满级", Taps.Text(Des + "efffect1"));
			Assert.Null(Taps.Find(Des + "gameObject/skillUpgrade"));
		}

		// Drags an icon onto another, as a finger does: a frame passes before it is let go.
		static void DragOnto(GameObject item, GameObject onto)
		{
			// The offset between the two icons in the window root's space, times Screen.height /
			// 640. On a 1280-pixel-high screen an offset of 100 becomes a drag of 200.
			Vector3 d = SkillWindow.root.InverseTransformPoint(onto.transform.position) - SkillWindow.root.InverseTransformPoint(item.transform.position);
			item.SendMessage("OnPress", true);
			item.SendMessage("OnDrag", new Vector2(d.x, d.y) * Screen.height / 640f);
			GameServers.RunFrames(1);
			item.SendMessage("OnPress", false);
		}

		// A learned skill dragged from the list onto an empty place of the scheme goes there: the server is told (10400704)
		// and the scheme it answers (50400702) goes to the HUD's skill icons. Dragged onto another place of the row, the
		// two swap (10400707, answered with the swapped scheme); dragged up out of the row, it comes off.
		[Fact]
		public void DraggingASkillIntoTheSchemeAndOutOfIt()
		{
			// The HUD icons must exist before the scheme answer comes, or the icon checks below
			// have nothing to look at.
			new SkillIconPanel(MainPanel.bottomRight);
			Open();
			DragOnto(Taps.Find(Page + "2/411110003"), Taps.Find("schemeGO/1/0"));
			Assert.NotNull(Taps.Find("schemeGO/1/411110003"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("SkillIconPanel/411110003") != null));
			Assert.Equal("状态：已部署", Taps.Text(Des + "skillState"));
			// The HUD position of 411110002's place. After the swap, 411110003 must reach it.
			Vector3 first = Taps.Find("SkillIconPanel/411110002").transform.localPosition;
			DragOnto(Taps.Find("schemeGO/1/411110003"), Taps.Find("schemeGO/0/411110002"));
			Assert.NotNull(Taps.Find("schemeGO/0/411110003"));
			Assert.NotNull(Taps.Find("schemeGO/1/411110002"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("SkillIconPanel/411110003").transform.localPosition == first));

			// The answered scheme no longer holds 411110003, so its HUD icon must go.
			servers.Reply(10400704, "[{\"id\": 50400702, \"body\": {\"1\": [411110001, 411110002, 0, 0, 0]}}]");
			GameObject item = Taps.Find("schemeGO/0/411110003");
			item.SendMessage("OnPress", true);
			// Straight up by 150, unscaled, and let go with no frame in between, unlike DragOnto.
			item.SendMessage("OnDrag", new Vector2(0, 150));
			item.SendMessage("OnPress", false);
			// The place shows empty at once, before the answer takes the HUD icon away.
			Assert.NotNull(Taps.Find("schemeGO/0/0"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("SkillIconPanel/411110003") == null));
			Assert.Equal("状态：已学习", Taps.Text(Des + "skillState"));
		}
	}
}
