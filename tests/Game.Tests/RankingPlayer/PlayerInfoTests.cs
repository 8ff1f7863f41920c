using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.RankingPlayer
{
	[Collection("Engine")]
	public class PlayerInfoTests : IDisposable
	{
		const string Info = "playerInfo/content/", Life = "ChangeLifeWindow/content/";
		static readonly AppFacade facade = AppFacade.getInstance();	// built before the servers' reset, its proxies registered once below
		readonly GameServers servers = new GameServers();

		public PlayerInfoTests()
		{
			servers.Connect();
			facade.RegisterProxy(new PlayerInfoProxy());
			facade.RegisterProxy(new ChangeLifeProxy());
			PlayerData.getInstance().data.lvl = 10;
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.nickname = "Hero01";
		}

		public void Dispose()
		{
			facade.RemoveMediator(PlayerInfoMediator.NAME);
			facade.RemoveMediator(ChangeLifeMediator.NAME);
			servers.Dispose();
		}

		// The role icon of the bottom bar opens the player window; it asks for the hero's kill value and attributes.
		static void OpenPlayerInfo()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpRole");
			// The kill value comes from the server's reply, so waiting for it means the reply has
			// arrived.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Info + "slaughter") == "杀戮值：7"));
		}

		static void OpenChangeLife()
		{
			OpenPlayerInfo();
			Assert.True(GameServers.RunUntil(() => Taps.Text(Info + "ButtonList/content/ChangeLifeWindow/label") == "渡劫"));
			MainWinUtil.lastClickTime = -1;	// tabs ignore a click within half a second of the last
			Taps.Click(Info + "ButtonList/content/ChangeLifeWindow");
			// The round count reads "0" only once the change-life data has come in.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Life + "middle_info") == "0"));
		}

		static GameObject Sprite(string under, string sprite)
		{
			// The trailing slash of a path constant is dropped before lookup. Inactive sprites are
			// searched too, and First throws if no sprite has that name.
			return Taps.Find(under.TrimEnd('/')).GetComponentsInChildren<UISprite>(true).First(s => s.spriteName == sprite).gameObject;
		}

		[Fact]
		public void RoleIconShowsTheHerosAttributes()
		{
			OpenPlayerInfo();
			Assert.Equal("角色", Taps.Text("playerInfoPanel/frameGo/titleLabel"));
			Assert.Equal("[FFFFFF]Hero01[-]", Taps.Text(Info + "nameText"));
			Assert.Equal("攻击：120-180", Taps.Text(Info + "attackText"));
			Assert.Equal("防御：50-70", Taps.Text(Info + "defenceText"));
			Assert.Equal("幸运：2", Taps.Text(Info + "luckyText"));
			Assert.Equal("职业：剑客", Taps.Text(Info + "profession"));
			Assert.Equal("800/1000", Taps.Text(Info + "hpBar/label"));
			Assert.Equal("300/500", Taps.Text(Info + "energyBar/label"));
			Assert.Equal(7, PlayerData.getInstance().data.killValue);
		}

		// The change-life tab opens its window, with its title, in place of the player window; it shows the rounds, the
		// needs (met: green) and the attributes before and after; without a change-life skill there is none to show.
		[Fact]
		public void ChangeLifeTabShowsRoundsNeedsAndAttributes()
		{
			OpenChangeLife();
			Assert.True(GameServers.RunUntil(() => Taps.Find("playerInfoPanel") == null));
			Assert.Equal("渡劫", Taps.Text("ChangeLifeWindowPanel/frameGo/titleLabel"));
			Assert.Equal("[00ff00]需要等级：60级[-]", Taps.Text(Life + "need_level"));
			Assert.Equal("[00ff00]需要修为：1000（当前1200）[-]", Taps.Text(Life + "need_behaviour"));
			Assert.StartsWith("攻击：+(10-15)\n防御：+(5-8)", Taps.Text(Life + "next_info"));
			Assert.StartsWith("攻击：100-150\n防御：50-80", Taps.Text(Life + "current_info"));
			Assert.Equal("无渡劫技能", Taps.Text(Life + "skill"));
			// The skill sprite exists but stays hidden while there is no skill.
			Assert.False(Sprite(Life, "411100004").activeSelf);
		}

		// Changing life asks the server; done (flag 1), the window plays the effect and asks for the new state; a refusal
		// (flag 0, or an error code) changes nothing.
		[Fact]
		public void ChangingLifeShowsTheNewRound()
		{
			OpenChangeLife();
			// This reply holds two refusals: flag 0, and flag 1 under error 4. Neither may play
			// the effect.
			servers.Reply(11402702, "[{\"id\": 51402702, \"body\": {\"1\": 0}}, {\"id\": 51402702, \"error\": 4, \"body\": {\"1\": 1}}]");
			Taps.Click(Life + "change_life_btn");
			GameServers.RunFrames(20);
			// The success effect is the object looked for here, and it must not exist.
			Assert.Null(Taps.Find(Life + "GUI_zhuanSheng_chenggongZITI"));

			// This is the state asked for after success: round 1, with skill sprite 1001 at Lv.2,
			// as the checks below read.
			servers.Reply(11402701, "[{\"id\": 51402701, \"body\": {\"1\": 1, \"2\": 1, \"3\": 60, \"4\": 2000, \"5\": 0, \"6\": 1001, \"7\": 2}}]");
			servers.Reply(11402702, "[{\"id\": 51402702, \"body\": {\"1\": 1}}]");
			Taps.Click(Life + "change_life_btn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Life + "middle_info") == "1"));
			Assert.Equal("[ff0000]需要等级：1转60级[-]", Taps.Text(Life + "need_level"));
			Assert.Equal("渡劫技能", Taps.Text(Life + "skill"));

			Taps.Click(Sprite(Life, "1001"));
			Assert.True(GameServers.RunUntil(() => Taps.Text("ChangeLifeSkillWindow/content/name") == "天罡护体"));
			Assert.Equal("Lv.2", Taps.Text("ChangeLifeSkillWindow/content/level"));
		}

		// "获取修为" opens the exchange window with what the server says; exchanging exp says so and shows the new state;
		// a cultivation pill is bought with gold.
		[Fact]
		public void CultivationExchange()
		{
			OpenChangeLife();
			Taps.Click(Life + "goto_behaviour");
			const string Exchange = "New Game Object/content/";	// the exchange window's object is left unnamed
			Assert.True(GameServers.RunUntil(() => Taps.Text(Exchange + "current_behaviour") == "当前修为：1200"));
			Assert.Equal("1000经验兑换100修为", Taps.Text(Exchange + "exp_to_behaviour"));
			Assert.Equal("今日剩余次数：3", Taps.Text(Exchange + "last_num"));
			Taps.Click(Exchange + "btn_exchange");
			// One exchange adds 100: 1200 + 100 = 1300, and today's tries drop from 3 to 2.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Exchange + "current_behaviour") == "当前修为：1300"));
			Assert.Equal("今日剩余次数：2", Taps.Text(Exchange + "last_num"));
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]兑换成功[-]"));

			// the pills the server lists: one the gold pays is bought (11402705), one it does not asks to recharge
			Taps.ClickText("购买", Exchange + "201600001");
			// The pill adds 100 more: 1300 + 100 = 1400.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Exchange + "current_behaviour") == "当前修为：1400"));
			Taps.ClickText("购买", Exchange + "201600002");
			Assert.True(GameServers.RunUntil(() => Taps.Text("myAlert/content/desLabel") == "元宝不足，是否前往充值？"));
		}
	}
}
