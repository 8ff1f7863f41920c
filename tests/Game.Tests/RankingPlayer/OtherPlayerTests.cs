using System;
using AssemblyCSharp;
using Game.Tests.Support;
using Proto;
using UnityEngine;
using Xunit;

namespace Game.Tests.RankingPlayer
{
	[Collection("Engine")]
	public class OtherPlayerTests : IDisposable
	{
		const string Panel = "otherPlayerInfo/content/verTabbed/contents/OtherPlayerPanel/gameObject/", Props = "OtherPlayerPanel/propertyGroup/";
		static readonly AppFacade facade = AppFacade.getInstance();	// built before the servers' reset, its proxies registered once below
		readonly GameServers servers = new GameServers();
		Proto10100156 asked;

		public OtherPlayerTests()
		{
			servers.Connect();
			facade.RegisterProxy(new OtherPlayerInforProxy());
			DebugConfig.isDebug = true;
			// Only the info request is kept, so asked stays null until the menu asks for a player.
			DebugConfig.msgFun = (msg, type, body) => { if (msg is Proto10100156) asked = (Proto10100156)msg; };
			// the hero stands in the scene with its model loaded (career 1's, as the looked-at player's)
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			GlobalVar.player.initBody();
			Assert.True(GameServers.RunUntil(() => GlobalVar.player.avatar != null));
		}

		public void Dispose()
		{
			DebugConfig.isDebug = false;
			DebugConfig.msgFun = null;
			facade.RemoveMediator(OtherPlayerInfoMediator.NAME);
			servers.Dispose();
		}

		// "查看信息" of the menu on a player opens the other player's window, asking for that player.
		static void LookAt(long roleId)
		{
			MenuListVO vo = new MenuListVO();
			vo.roleID = roleId;
			MenuPopUpList.getInstance().showWindow(MenuPopUpList.T_DEFAULT, vo);
			// Two frames let the popup build before its button is clicked.
			GameServers.RunFrames(2);
			Taps.Click("MenuPopUpList/lookInfoBtn");
		}

		// The window shows the player as the reply says: name, level, attributes, kill value, career, faction, worn
		// equipment with its refine level, skills and the model.
		[Fact]
		public void LookInfoShowsThePlayerTheServerDescribes()
		{
			LookAt(200001);
			Assert.True(GameServers.RunUntil(() => Taps.Text(Panel + "nameText") == "[FFFFFF]剑圣[-]"));
			Assert.Equal(200001, asked.role_id);
			Assert.Equal("等级：45级", Taps.Text(Props + "lvlText"));
			Assert.Equal("攻击：300-400", Taps.Text(Props + "attackText"));
			Assert.Equal("杀戮值：12", Taps.Text(Props + "slaughter"));
			Assert.Equal("职业：剑客", Taps.Text(Props + "profession"));
			Assert.Equal("仙盟：无", Taps.Text(Props + "factionNameText"));
			Assert.Equal("[FFFF00]+3[-]", Taps.Text(Panel + "otherPlayerInfoPanel/equipImage1/qianghuaLvl"));
			// The skill item's second label holds the level.
			Assert.Equal("Lv.2", Taps.Find(Panel + "skill411110001").GetComponentsInChildren<UILabel>()[1].text);
			Assert.NotNull(Taps.Find(Panel + "otherPlayerInfoPanel/rotationPlayer/0"));
		}

		// A refusal (error code) leaves the window without a player.
		[Fact]
		public void RefusalLeavesTheWindowEmpty()
		{
			// The reply carries a body but also an error, and the body must not reach the window.
			servers.Reply(10100156, "[{\"id\": 50100156, \"error\": 5, \"body\": {\"1\": 200001, \"2\": \"剑圣\"}}]");
			LookAt(200001);
			Assert.True(GameServers.RunUntil(() => asked != null));
			// A refusal leaves nothing to wait for, so frames run long enough for any late update
			// before the check.
			GameServers.RunFrames(20);
			Assert.Equal("", Taps.Text(Panel + "nameText"));
		}
	}
}
