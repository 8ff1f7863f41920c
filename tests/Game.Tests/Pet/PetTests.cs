using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using Xunit;

namespace Game.Tests.Pet
{
	// The pet window (CutePetWindow) from "menuOpen", its list and six tabs, through the real PetProxy and the game
	// server stand-in answering from the shipped reply files (pets 1001 小白, fighting, and 1002 青鸾).
	[Collection("Engine")]
	public class PetTests : IDisposable
	{
		readonly GameServers servers;

		public PetTests()
		{
			// The facade is started before the servers are made and connected.
			AppFacade.getInstance();
			servers = new GameServers();
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new PetProxy());
			AppFacade.getInstance().RegisterProxy(new MountProxy());	// the panel money (11400152)
			// The selected pet is kept between tests; resetting it makes the list start at the
			// first pet.
			MountAndPetDataCenter.currentSelectPet = 0;
		}

		public void Dispose()
		{
			// Closes the window if a test left it open, so the next test opens it fresh.
			if (CutePetWindow.closeButton != null)
				Taps.Click(CutePetWindow.closeButton.gameObject);
			servers.Dispose();
		}

		/// <summary>
		/// Opens the window and waits for the first pet's details. An attack of 320 marks them as
		/// arrived.
		/// </summary>
		static void Open()
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("cutePet"));
			// Waits on the attack label, which only fills once the details have come.
			Assert.True(GameServers.RunUntil(() => Taps.Text("PetInfomations/gameObject/gongjiLab") == "320"));
			Assert.Equal("[008ee0]小白[-]", Taps.Text("petList/dragList/panel/list/item0/petNameLabel"));
			Assert.Equal("战力：800", Taps.Text("petList/dragList/panel/list/item1/demageLabel"));
		}

		// The texts of the labels under an object, in order (empty ones left out)
		static string Texts(string path)
		{
			UnityEngine.GameObject go = Taps.Find(path);
			// A missing object gives "", so a Contains check fails instead of throwing.
			return go == null ? "" : string.Join("|", go.GetComponentsInChildren<UILabel>().Select(l => l.text).Where(t => t != ""));
		}

		/// <summary>
		/// Taps the tab of the given index, and lets its page build for five frames.
		/// </summary>
		static void Tab(int i)
		{
			Taps.Click(i + "_tab");
			GameServers.RunFrames(5);
		}

		// The list and the first pet's details: aptitude, growth, level, skills; resting it (11400503) turns the button to fighting.
		[Fact]
		public void TheListTheDetailsAndResting()
		{
			Open();
			Assert.Equal("资质：45", Taps.Text("aptitudeLab"));
			Assert.Equal("20级", Taps.Text("lvlLab"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("PetInfomations/dragList/panel/list/item0/nameLabel") == "初级攻击 Lv2"));
			Assert.Equal("休息", Taps.Text("restOrfightBtn/label"));
			Taps.Click("restOrfightBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("restOrfightBtn/label") == "出战"));
		}

		// Renaming (11400505) shows the new name in the list; a name with a filtered word is refused; freeing (11400506) asks first, then the pet leaves the list.
		[Fact]
		public void RenamingAndFreeing()
		{
			Open();
			Taps.Find("PetInfomations/gameObject/input").GetComponent<TextInput>().setText("GM007");
			// One frame lets the input take the set text before the button reads it.
			GameServers.RunFrames(1);
			Taps.Click("changeNameBtn");
			// The filtered name is refused, and the list keeps the old name.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]名字含有非法字符[-]"));
			Taps.Find("PetInfomations/gameObject/input").GetComponent<TextInput>().setText("雪球");
			GameServers.RunFrames(1);
			Taps.Click("changeNameBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("petList/dragList/panel/list/item0/petNameLabel") == "[008ee0]雪球[-]"));

			Taps.Click("freelifeBtn");
			GameServers.RunFrames(2);
			// The question names the pet by its new name, so the rename had already taken.
			Assert.Equal("确定要放生雪球吗？放生后宠物将永远离开你", Taps.Text("myAlert/content/desLabel"));
			Taps.ClickText("确定", "myAlertPanel");
			// Once the first pet is freed, 青鸾 moves up to item0.
			Assert.True(GameServers.RunUntil(() => Taps.Text("petList/dragList/panel/list/item0/petNameLabel") == "[00be00]青鸾[-]"));
		}

		// Growing up (11400508) moves the current level to the next and says so.
		[Fact]
		public void GrowingUp()
		{
			Open();
			Tab(1);
			// The growth page has built once its progress shows.
			Assert.True(GameServers.RunUntil(() => Taps.Text("growUpProgress/label") == "150/400"));
			Assert.Equal("当前成长等级：3", Taps.Text("currentLvl/petGrowUp"));
			Taps.Click("growUpBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("currentLvl/petGrowUp") == "当前成长等级：4"));
			Assert.Equal("攻击：50", Taps.Text("nextLvl/gongjiLab"));
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]成长等级提升到4[-]"));
		}

		// Forging the sky soul (11400515) without the pill in the bag asks to pay what the panel money (11400152) says, then
		// raises its value; a failed forge (refine flag 0) says so.
		[Fact]
		public void ForgingTheSoul()
		{
			Open();
			Tab(2);
			// Also waits for the price, so the question shows the right amount.
			Assert.True(GameServers.RunUntil(() => Texts("soulDataUI/tianSoul").Contains("40/200|天魂攻击+40") && PetForgeSoul.getInstance().needMoney != null));
			Forge();
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]天魂炼化成功，魂值+20[-]"));
			Assert.True(GameServers.RunUntil(() => Texts("soulDataUI/tianSoul").Contains("60/200|天魂攻击+60")));

			// The next forge's reply has refine flag "8" set to 0.
			servers.Reply(11400515, "[{\"id\": 51400515, \"body\": {\"1\": 3, \"2\": 60, \"7\": 1, \"8\": 0}}]");
			// Waits for the last notice to go, so the failure notice is not confused with it.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == null));
			Forge();
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]炼魂失败[-]"));
		}

		/// <summary>
		/// Forges, and accepts paying for the missing material, checking the asked price first.
		/// </summary>
		static void Forge()
		{
			Taps.Click("tianSoul/forgeBtn");
			GameServers.RunFrames(2);
			Assert.Equal("材料不足，是否花费40元宝补足？", Taps.Text("myAlert/content/desLabel"));
			Taps.ClickText("确定", "myAlertPanel");
		}

		// Protecting (11400523) marks the pet in the list and turns the button to cancelling.
		[Fact]
		public void Protecting()
		{
			Open();
			Tab(4);
			Assert.Equal("资质:45", Taps.Text("lblBeastAbility"));
			Taps.ClickText("守护", "PetProtect");
			Assert.True(GameServers.RunUntil(() => Taps.Text("PetProtect/mybutton/label") == "取消守护"));
		}

		// Fusing (11400509): the fighting pet is the main one, the second picked from the list the sub one; the sub pet leaves the list.
		[Fact]
		public void Fusing()
		{
			Open();
			Tab(3);
			Assert.True(GameServers.RunUntil(() => Taps.Text("growUpProgress/label") == "200/1000"));
			// The details of the pet picked as the sub one.
			servers.Reply(11400502, "[{\"id\": 51400502, \"body\": {\"1\": {\"1\": 1002, \"2\": \"青鸾\", \"3\": 102, \"4\": 30, \"5\": 1, \"6\": 10}}}]");
			Taps.Click("petList/dragList/panel/list/item1");
			Assert.True(GameServers.RunUntil(() => Texts("PetFuseUI").Contains("青鸾")));
			Taps.Click("ronghe");
			// The sub pet leaves the list, so item1 shows no name.
			Assert.True(GameServers.RunUntil(() => Taps.Text("petList/dragList/panel/list/item1/petNameLabel") == ""));
			Assert.True(GameServers.RunUntil(() => Taps.Text("growUpProgress/label") == "300/1000"));
		}

		// Feeding the fusion (UpdateFuse: 11400522 shows the progress, a feed buys the tool when none is in the bag).
		[Fact]
		public void FeedingTheFusion()
		{
			Open();
			Tab(3);
			Assert.True(GameServers.RunUntil(() => Taps.Text("growUpProgress/label") == "200/1000"));
			Taps.ClickText("喂养", "PetFuseUI");
			Assert.True(GameServers.RunUntil(() => Taps.Text("petAddProgress/label") == "200/1000"));
			// The next progress (210) replaces the shipped one and shows after the purchase.
			servers.Reply(11400522, "[{\"id\": 51400522, \"body\": {\"1\": 1001, \"2\": 210, \"3\": 1000}}]");
			Taps.ClickText("喂养", "UpdateFuse");
			GameServers.RunFrames(2);
			// With no tool in the bag, the feed offers to buy it.
			Assert.Equal("材料不足，是否花费10元宝购买小融合丹？", Taps.Text("NoMoreTipsWindow/content/_txtInfoLabel"));
			Taps.ClickText("确定", "NoMoreTipsWindow");
			Assert.True(GameServers.RunUntil(() => Taps.Text("petAddProgress/label") == "210/1000"));
		}

		// The bag with skill books (200001101 x5, 200001102 x3) and copy paper (200001019 x12)
		void BagWithBooks()
		{
			servers.Reply(10100301, "[{\"id\": 50100301, \"body\": {\"1\": 2, \"2\": 25, \"3\": [{\"1\": 200001101, \"2\": 0, \"3\": 5}, {\"1\": 200001102, \"2\": 1, \"3\": 3}, {\"1\": 200001019, \"2\": 2, \"3\": 12}]}}]");
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			// Waits until the bag holds the paper, because the skill pages read the books and
			// paper from the bag.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getVoInBag("200001019").counts == 12));
			Open();
			Tab(5);
		}

		// A book of the bag on the skill page is learnt (11400504) after the question; the new skill shows in the pet's skills.
		[Fact]
		public void LearningASkillFromABook()
		{
			BagWithBooks();
			Assert.True(GameServers.RunUntil(() => Taps.Text("skill_1/nameLabel") == "守护攻击 Lv1"));
			Taps.Click("PetSkillPanel/dragList/panel/list/item0/gameObject");
			GameServers.RunFrames(2);
			// The question names the selected pet (小白) and the book.
			Assert.Equal("[000000]要让小白学习[169a25]初级命中书[-]吗？[-]", Taps.Text("myAlert/content/desLabel"));
			Taps.ClickText("确定", "myAlertPanel");
			Assert.True(GameServers.RunUntil(() => Taps.Text("skill_2/nameLabel") == "初级命中 Lv1"));
		}

		// Copying (GetSkillWindow, 11400510) with the paper of the bag offers books; one is chosen (11400511).
		[Fact]
		public void GettingASkill()
		{
			BagWithBooks();
			Taps.ClickText("获得技能");
			// 1 of the 12 sheets of paper in the bag.
			Assert.True(GameServers.RunUntil(() => Taps.Text("GetSkillWindow/myContent/lblCopy") == "1/12"));
			GameServers.RunFrames(10);
			Taps.ClickText("抄写", "GetSkillWindow");
			Assert.True(GameServers.RunUntil(() => Texts("GetSkillWindow/myContent").Contains("选择|初级攻击书")));
			Taps.ClickText("选择", "GetSkillWindow");
			Assert.Contains("已选择|初级攻击书", Texts("GetSkillWindow/myContent"));
		}

		// The skill handbook (技能图鉴, AllSkillPanel) lists every book by group; a book shows what skill it teaches.
		[Fact]
		public void TheSkillHandbook()
		{
			Open();
			Tab(5);
			Taps.ClickText("技能图鉴");
			Assert.True(GameServers.RunUntil(() => Texts("AllSkillPanel").Contains("高级攻击书")));
			Assert.Contains("初级技能书|初级攻击书|初级命中书|中级技能书|中级攻击书|中级命中书|高级技能书|高级攻击书", Texts("AllSkillPanel"));
			Taps.Click(Taps.Find("cell_2/item_0").GetComponentInChildren<ToolImage>().gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Text("itemDetail/NormalItem/itemDesText") == "宠物学习后获得技能：高级攻击"));
		}

		// Mixing (MixSkillWindow): the book to make is chosen in MixSkillPanel, the bag's other books put in, and the book
		// made (11400512) is shown by MixSuccess.
		[Fact]
		public void MixingSkills()
		{
			BagWithBooks();
			Taps.ClickText("技能合成");
			GameServers.RunFrames(2);
			// The first image of the window opens MixSkillPanel to choose the book to make.
			Taps.Click(Taps.Find("MixSkillWindow").GetComponentsInChildren<ToolImage>()[0].gameObject);
			GameServers.RunFrames(2);
			Taps.Click(Taps.Find("MixSkillPanel").GetComponentsInChildren<ToolImage>()[0].gameObject);
			Assert.True(GameServers.RunUntil(() => Taps.Find("onChooseSkill") != null));
			GameServers.RunFrames(2);
			Taps.Click("onChooseSkill");
			Assert.True(GameServers.RunUntil(() => Texts("MixSkillWindow").Contains("[07ff01]初级攻击书[-]|需要材料:[00ff00]其他技能书x3[-]")));
			Taps.ClickText("合成", "MixSkillWindow");
			// With no books put in, mixing is refused.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]材料不足[-]"));
			Taps.ClickText("一键放入");
			Taps.ClickText("合成", "MixSkillWindow");
			Assert.True(GameServers.RunUntil(() => Texts("MixSuccess/myContent").StartsWith("合成了初级攻击书")));
		}

		// Another player's pet (the pet tab of otherPlayerInfo, 10100031): its name, aptitude, growth, level, power and values.
		[Fact]
		public void AnotherPlayersPet()
		{
			AppFacade.getInstance().RegisterProxy(new OtherPlayerInforProxy());
			// The role looked at; the argument 1 opens the window on its pet tab.
			OtherPlayerData.currentWantLookRoleID = 77;
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 1));
			Assert.True(GameServers.RunUntil(() => Taps.Text("OtherCutePanel/content/petNameLab") == "[cc00ff]火灵"));
			Assert.Equal("资质：60|成长：4|35级|战力：2600", string.Join("|", new[] { "aptitudeLab", "growUpLab", "lblLab", "capabilitylab" }.Select(n => Taps.Text("OtherCutePanel/content/" + n))));
			Assert.Equal("500", Taps.Text("OtherCutePanel/content/gongjiLab"));
			Assert.Equal("30", Taps.Text("OtherCutePanel/content/gongjiSoulAdd"));
		}

		// A pet egg of the bag shows the pet's aptitude in its detail; using it (10100305) takes it from the bag.
		[Fact]
		public void APetEgg()
		{
			servers.Reply(10100301, "[{\"id\": 50100301, \"body\": {\"1\": 2, \"2\": 25, \"3\": [{\"1\": 300200001, \"2\": 0, \"3\": 1}]}}]");
			// The use's reply comes with a bag push that leaves the egg's cell empty.
			servers.Reply(10100305, "[{\"id\": 50100305}, {\"id\": 80100301, \"body\": {\"1\": 2, \"2\": [{\"1\": 2, \"2\": {\"2\": 0}}]}}]");
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getVoInBag("300200001").counts == 1));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Pack.PackTests.Page + "item0/cell0") != null));
			Taps.Click(Pack.PackTests.Page + "item0/cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Text("PetEggItem/itemDesText") == "孵化后获得宠物灵狐\n资质：45"));
			Taps.ClickText("使用", "itemDetail");
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getVoInBag("300200001").counts == 0));
		}

		// A rename card of the bag asks the new name (ChangeNamePopUp); a refused name (an error code) says so and the
		// popup stays; the accepted one (10100006) becomes the role's name.
		[Fact]
		public void RenamingTheRoleWithACard()
		{
			servers.Reply(10100301, "[{\"id\": 50100301, \"body\": {\"1\": 2, \"2\": 25, \"3\": [{\"1\": 204000025, \"2\": 0, \"3\": 1}]}}]");
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().RegisterProxy(new ChangeNameProxy());
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().getVoInBag("204000025").counts == 1));
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpPack");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Pack.PackTests.Page + "item0/cell0") != null));
			Taps.Click(Pack.PackTests.Page + "item0/cell0");
			Assert.True(GameServers.RunUntil(() => Taps.Find("onUseBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("onUseBtn");
			Assert.True(GameServers.RunUntil(() => Texts("New Game ObjectPanel/New Game Object").StartsWith("角色改名|你想要改成：|请输入名称")));
			GameServers.RunFrames(40);	// after 1 s the popup puts its hint back into the input
			Taps.Find("New Game ObjectPanel/New Game Object/input").GetComponent<TextInput>().setText("逍遥子");
			GameServers.RunFrames(1);
			// The first try is refused with an error and the second is accepted, so both paths run
			// on one popup.
			servers.Reply(10100006, "[{\"id\": 50100006, \"error\": 5}]");
			Taps.ClickText("确定", "New Game ObjectPanel/New Game Object");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]名字含有非法字符，请重新输入[-]"));
			servers.Reply(10100006, "[{\"id\": 50100006, \"body\": {\"1\": \"逍遥子\"}}]");
			Taps.ClickText("确定", "New Game ObjectPanel/New Game Object");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.nickname == "逍遥子"));
			GameServers.RunFrames(2);
			// The accepted name closes the popup.
			Assert.Null(Taps.Find("New Game ObjectPanel/New Game Object/input"));
		}
	}
}
