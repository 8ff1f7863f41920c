using System.Collections.Generic;
using System.Reflection;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	// The role's exp and level pushed by the server (80100008) and the HUD's own head, for a role of level 5.
	[Collection("Engine")]
	public class RoleTests : HudServers
	{
		public RoleTests()
		{
			AppFacade.getInstance().RegisterProxy(new PlayerInfoProxy());
			// Level 5 is set before the HUD opens, so the HUD and the notice start at it.
			PlayerData.getInstance().data.lvl = 5;
			// the function notice is made once a game: anew for this role
			typeof(FunctionNotice).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			OpenHud();
			new TopRightPanel(MainPanel.topRight);
			new TaskAndTeamPanel(MainPanel.topLeft);
			// Made only after the HUD, so the notice appears in it.
			_ = FunctionNotice.Instance;
		}

		public override void Dispose()
		{
			NewBieUtil.GuideOver();
			NewBieOpenIconWindow.isShow = false;	// the reset takes the window without its hide()
			base.Dispose();
		}

		void PushExp(long exp, int lvl)
		{
			// The reply is registered before the request; 10100004 only serves to set off the
			// push.
			servers.Reply(10100004, "[{\"id\": 80100008, \"body\": {\"1\": " + exp + ", \"2\": " + lvl + "}}]");
			ConnectionManager.getConnection("default").sendMsg(new BaseCmd(10100004));
			// The wait ends once the push is applied to the role, not when it is merely sent.
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.exp == exp));
		}

		/// <summary>
		/// The bar's fill shows as the width of its foreground sprite.
		/// </summary>
		static int ExpBar() { return Taps.Find("ExpProgress/Foreground").GetComponent<UISprite>().width; }

		// A new level moves the bar and the head's level, shows the top right's icons of that level, and the function
		// opened at it (the mount, at 15) flies out, the notice of it done.
		[Fact]
		public void LevelPushShowsWhatTheLevelOpens()
		{
			Assert.NotNull(Taps.Find("FunctionNotice"));
			Assert.Null(Taps.Find("funcIconPanel/dailyTask"));
			PushExp(7500, 15);
			Assert.Equal(566, ExpBar());
			Assert.Equal("15级", Taps.Text("topLeft/npcHeadPanel/lvLabel"));
			Assert.NotNull(Taps.Find("funcIconPanel/dailyTask"));
			// The notice is done once its function, the mount, has opened.
			Assert.Null(Taps.Find("FunctionNotice"));
			GameServers.RunFrames(2);
			Assert.Equal("坐骑", Taps.Text("NewBieOpenIconWindow/gameObject/icon/nameText"));
		}

		// Exp within the level only moves the bar.
		[Fact]
		public void ExpWithinTheLevelOnlyMovesTheBar()
		{
			PushExp(2500, 5);
			Assert.Equal(566, ExpBar());
			Assert.False(NewBieOpenIconWindow.isShow);
			Assert.NotNull(Taps.Find("FunctionNotice"));
		}

		// The head shows the role; a rename by card renames it and the hero.
		[Fact]
		public void RenameByCardRenamesTheHeadAndTheHero()
		{
			RoleData data = PlayerData.getInstance().data;
			data.roleId = 100001;
			data.nickname = "Hero01";
			data.career = 1;
			data.category = "roles";
			// The head reads the role data only on this notification.
			AppFacade.getInstance().SendNotification("refreshRoleData");
			Assert.Equal("[Hero01]", Taps.Text("topLeft/npcHeadPanel/nameLabel"));
			// The hero's body and name label are rebuilt from the data just set.
			GlobalVar.player.initBody();
			Assert.True(GameServers.RunUntil(() => Taps.Text("Thing/100001/name/Label") == "Hero01"));

			AppFacade.getInstance().RegisterProxy(new ChangeNameProxy());
			// Registered before the rename request, so its answer carries the new name.
			servers.Reply(10100006, "[{\"id\": 50100006, \"body\": {\"1\": \"张小凡\"}}]");
			(AppFacade.getInstance().RetrieveProxy(ChangeNameProxy.NAME) as ChangeNameProxy).sChangeRoleNameByCard(new List<string> { "3", "张小凡" });
			Assert.True(GameServers.RunUntil(() => Taps.Text("topLeft/npcHeadPanel/nameLabel") == "[张小凡]"));
			Assert.Equal("张小凡", Taps.Text("Thing/100001/name/Label"));
		}
	}
}
