using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Skill
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel, so the shared singletons (PlayerData,
	/// AppFacade, SkillDataCenter) are touched by one test at a time.
	/// </summary>
	[Collection("Engine")]
	public class SkillHudTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own servers, which
		/// Dispose tears down.
		/// </summary>
		readonly GameServers servers = new GameServers();

		public SkillHudTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new SkillProxy());
			PlayerData.getInstance().data.lvl = 5;
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.sceneId = 10100;
			PlayerData.getInstance().data.nickname = "Hero01";
			PlayerData.getInstance().data.category = "roles";
			new GameObject("MainPanel").AddComponent<MainPanel>().transform.parent = DataUtils.getMainUIGo.transform;
			// The reply is queued before the loader exists, so the skill list request sent on
			// entering the game is answered with it. "2" holds five places, the last two 0; "3"
			// lists three skills, each at 1.
			servers.Reply(10400701, "[{\"id\": 50400701, \"body\": {\"2\": [411110001, 411110002, 411110003, 0, 0], \"3\": [{\"1\": 411110001, \"2\": 1}, {\"1\": 411110002, \"2\": 1}, {\"1\": 411110003, \"2\": 1}]}}]");
			new GameObject("GameLoader").AddComponent<GameLoader>();
			// The icons are only built once that reply is handled, so waiting on the third one
			// fails the setup early if the HUD never fills.
			Assert.True(GameServers.RunUntil(() => Taps.Find("SkillIconPanel/411110003/411110003") != null));
		}

		public void Dispose()
		{
			// These fields and the skill data live in singletons the next test in the collection
			// would otherwise inherit.
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.nickname = null;
			PlayerData.getInstance().data.category = null;
			SkillDataCenter.Reset();
			servers.Dispose();
		}

		const string Icons = "SkillIconPanel/";

		/// <summary>
		/// A skill counts as cooling exactly while its icon has a grayMask child.
		/// </summary>
		static bool Cooling(string skill)
		{
			return Taps.Find(Icons + skill + "/grayMask") != null;
		}

		// The popup of a newly got skill: the texts of its labels, or null when none is up.
		static string[] Tips()
		{
			// The popup has no fixed path, so every root object is searched and the first popup
			// found is taken.
			SkillTipsPopup popup = EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<SkillTipsPopup>()).FirstOrDefault();
			return popup == null ? null : popup.GetComponentsInChildren<UILabel>().Select(l => l.text).ToArray();
		}

		// Entering the game asks the skill list (10400701): the HUD's icons show the base skill and the scheme's.
		// An active skill used cools down (its seconds shown); while it is cast the others wait.
		[Fact]
		public void EnteringTheGameShowsTheSchemeAndAUsedSkillCoolsDown()
		{
			Assert.NotNull(Taps.Find(Icons + "411110001/411110001"));
			Assert.NotNull(Taps.Find(Icons + "411110002/411110002"));
			Assert.NotNull(Taps.Find(Icons + "0/3"));

			Taps.Click(Icons + "411110002");
			// One frame lets the mask appear. The assertion reads the mask's second sprite.
			GameServers.RunFrames(1);
			Assert.Equal("cd6", Taps.Find(Icons + "411110002/grayMask").GetComponentsInChildren<UISprite>()[1].spriteName);
			// Clicked while the first cast is still going, this skill does not cool, so the click
			// is repeated each frame until it takes.
			Taps.Click(Icons + "411110003");
			Assert.False(Cooling("411110003"));
			Assert.True(GameServers.RunUntil(() => { Taps.Click(Icons + "411110003"); return Cooling("411110003"); }));
		}

		// A scheme pushed with a skill not yet on the icons (50400702) shows it got; then it flies to its icon.
		[Fact]
		public void ANewSkillInTheSchemeIsShownThenPutOnItsIcon()
		{
			// Queued before the notification sends the request, so the request is answered with
			// this scheme.
			servers.Reply(10400701, "[{\"id\": 50400702, \"body\": {\"1\": [411110001, 411110002, 411110003, 411110004, 0]}}]");
			AppFacade.getInstance().SendNotification("sSkillList");
			Assert.True(GameServers.RunUntil(() => Tips() != null && Tips().Contains("烈焰斩")));
			Assert.Contains("获得新技能", Tips());
			// The icon is only checked after the popup has gone, since the skill reaches its icon
			// after that.
			Assert.True(GameServers.RunUntil(() => Tips() == null));
			Assert.NotNull(Taps.Find(Icons + "411110004/411110004"));
		}

		// A passive skill newly in the list is explained, once more than four skills were learned, but not in
		// the newbie village (60100).
		[Theory]
		[InlineData(10100, true)]
		[InlineData(60100, false)]
		public void ANewPassiveSkillIsExplainedOutsideTheNewbieVillage(int scene, bool shown)
		{
			// Five skills, one more than the four the explanation needs.
			const string five = "{\"1\": 411110001, \"2\": 1}, {\"1\": 411110002, \"2\": 1}, {\"1\": 411110003, \"2\": 1}, {\"1\": 411110004, \"2\": 1}, {\"1\": 411110005, \"2\": 1}";
			servers.Reply(10400701, "[{\"id\": 50400701, \"body\": {\"2\": [411110001, 411110002, 411110003, 0, 0], \"3\": [" + five + "]}}]");
			AppFacade.getInstance().SendNotification("sSkillList");
			// The first list must be in before the second, so that only 411120001 is new when the
			// second arrives.
			Assert.True(GameServers.RunUntil(() => SkillDataCenter.skillData.Count == 5));
			// Set after the first list, so only the second list's handling sees the scene under
			// test.
			PlayerData.getInstance().data.sceneId = scene;
			servers.Reply(10400701, "[{\"id\": 50400701, \"body\": {\"2\": [411110001, 411110002, 411110003, 0, 0], \"3\": [" + five + ", {\"1\": 411120001, \"2\": 1}]}}]");
			AppFacade.getInstance().SendNotification("sSkillList");
			Assert.True(GameServers.RunUntil(() => SkillDataCenter.skillData.Count == 6));
			// When nothing is shown there is no condition to wait on, so a fixed two frames are
			// run in both cases.
			GameServers.RunFrames(2);
			Assert.Equal(shown, Tips() != null && Tips().Contains("被动：提高自身的防御"));
		}

		// Walking to a collect thing to gather it asks to start (10200105): the bar of the reply's seconds fills, then
		// goes; a refusal (error code) shows none.
		[Fact]
		public void ACollectThingReachedFillsTheBarOfTheRepliedSeconds()
		{
			// 20 to the left of the herb at the same height, so the walk to it is short.
			GlobalVar.player.setTitlePoint(280, 230);
			AnimalPlayer herb = ThingUtil.addAnimal(new AnData { roleId = 9003, kind = AnKind.MONSTER, nickname = "灵草", category = "roles", srcCid = "10001", px = 300, py = 230 });
			Assert.True(GameServers.RunUntil(() => herb.isInitComplete && GlobalVar.player.isInitComplete));
			herb.data.category = "collect";
			// An error code makes this reply a refusal: after 60 frames there must still be no
			// bar.
			servers.Reply(10200105, "[{\"id\": 50200105, \"error\": 1, \"body\": {\"1\": 9003, \"2\": 1}}]");
			GlobalVar.player.moveToObject(herb, RolePlayer.PRODUCE_HOOK);
			GameServers.RunFrames(60);
			Assert.Null(Bar());

			// Put back at the same start, since the first walk moved the player.
			GlobalVar.player.setTitlePoint(280, 230);
			servers.Reply(10200105, "[{\"id\": 50200105, \"body\": {\"1\": 9003, \"2\": 1}}]");
			GlobalVar.player.moveToObject(herb, RolePlayer.PRODUCE_HOOK);
			// A width above 60 shows the bar actually filling, not just appearing.
			Assert.True(GameServers.RunUntil(() => Bar() != null && Bar().width > 60));
			Assert.True(GameServers.RunUntil(() => Bar() == null));
		}

		static UISprite Bar()
		{
			// Looked up by sprite name anywhere, so it is null once the bar is gone.
			return EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<UISprite>()).FirstOrDefault(s => s.spriteName == "collect_bg2");
		}
	}
}
