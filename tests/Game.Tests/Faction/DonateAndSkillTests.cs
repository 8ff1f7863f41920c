/*
 * Drives the faction hall's donation, skill and salary panels through the UI against the scripted
 * servers, and checks labels, notices and the static state of `FactionUtil` and `HallPanel`. The
 * constructor seeds the player's money before each test. `OpenHall` opens the faction window, and
 * `OpenDonate` and `OpenSkills` build on it, each waiting until its panel's data and button label
 * are in place. `Give` types an amount into the number window and confirms it. Tests that vary the
 * server's data call `servers.Reply` before opening the panel that asks for it.
 */
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class DonateAndSkillTests : FactionServers
	{
		const string Hall = Main + "tabbed/contents/HallPanel/";
		const string Donate = "factionDonate/content/";
		const string Skills = "FactionSkillWindow/content/";

		public DonateAndSkillTests()
		{
			// `DonateGoldFromTheHall` expects these 100 gold on `goldLabel`. `GiftRefused` and
			// `LearningRefused` overwrite gold or copper after this constructor runs.
			MoneyVO money = PlayerData.getInstance().data.moneyData;
			money.gold = 100;
			money.copper = 10000;
			money.bind_coppper = 0;
		}

		static void OpenHall()
		{
			OpenFaction();
			// Hall icons are clicked next, so the hall's `tipsLabel` must exist first.
			Assert.True(GameServers.RunUntil(() => Taps.Find(Hall + "factionWarehouse/tipsLabel") != null));
		}

		static void OpenDonate()
		{
			OpenHall();
			Taps.Click(Hall + "factionDonate");
			// Waiting for both the day's totals and the button label means the server's counts
			// have arrived and the button can be clicked.
			Assert.True(GameServers.RunUntil(() => DonatedToday() == "0/10000 10/50" && Taps.Text(Donate + "goldDonateBtn/label") == "捐献"));
		}

		// What is given today out of the most one may give, copper then gold.
		static string DonatedToday()
		{
			// `Donate` ends in '/', which is trimmed to name the content object itself. While the
			// window is absent this returns null, so `RunUntil` keeps polling. Labels named
			// "gameObject" are joined in child order, for example "0/10000 10/50".
			GameObject content = Taps.Find(Donate.TrimEnd('/'));
			return content == null ? null : string.Join(" ", content.GetComponentsInChildren<UILabel>().Where(l => l.name == "gameObject").Select(l => l.text));
		}

		static void Give(string button, string count)
		{
			Taps.Click(Donate + button);
			// Three frames let the number window appear. Without them the `Find` below returns
			// null before `GetComponentInChildren` is called on it.
			GameServers.RunFrames(3);
			UIInput input = Taps.Find("NumberCountWindow").GetComponentInChildren<UIInput>();
			input.isSelected = true;
			// The field is selected and emptied so that `Insert` leaves exactly `count` in it.
			input.value = "";
			input.Insert(count);
			Taps.ClickText("确定", "NumberCountWindow");
		}

		// The hall's donate icon opens the donation; giving gold shows the money the server leaves.
		[Fact]
		public void DonateGoldFromTheHall()
		{
			OpenDonate();
			Assert.Equal("100", Taps.Text(Donate + "goldLabel"));
			Give("goldDonateBtn", "10");
			// Gold drops from 100 to 90 for the 10 given. The 9000 copper and the contribution of
			// 510 are the reply's figures, not computed here.
			Assert.True(GameServers.RunUntil(() => Taps.Text(Donate + "goldLabel") == "90"));
			Assert.Equal("9000", Taps.Text(Donate + "moneyLabel"));
			Assert.Equal(510, FactionUtil.currentDonate);
		}

		// A gift beyond one's money or beyond today's limit is refused with the reason.
		[Theory]
		[InlineData("goldDonateBtn", "20", 5, 40, "元宝不足")]
		[InlineData("goldDonateBtn", "20", 100, 0, "今日元宝捐献已达上限")]
		[InlineData("copperDonateTipsBtn", "20000", 100, 40, "铜钱不足")]
		public void GiftRefused(string button, string count, int gold, int goldLeft, string why)
		{
			bool given = false;
			// This fires only if a donation reply arrives, so it stays false when the client
			// refuses without asking.
			MsgUtil.addEventListener("50100618", evt => given = true);
			// Field 2 is the gold still allowed today. Traced cases: 20 gold with only 5 owned is
			// short of gold; 0 left is the daily limit; 20000 copper against the constructor's
			// 10000 is short of copper.
			servers.Reply(10100619, "[{\"id\": 50100619, \"body\": {\"1\": 10000, \"2\": " + goldLeft + ", \"3\": 10000, \"4\": 50}}]");
			PlayerData.getInstance().data.moneyData.gold = gold;
			OpenHall();
			Taps.Click(Hall + "factionDonate");
			Assert.True(GameServers.RunUntil(() => FactionUtil.donateGlodLeft == goldLeft && Taps.Text(Donate + "goldDonateBtn/label") == "捐献"));
			Give(button, count);
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]" + why + "[-]"));
			// Ten more frames give a late reply time to set `given`.
			GameServers.RunFrames(10);
			Assert.False(given);
		}

		static void OpenSkills()
		{
			OpenHall();
			Taps.Click(Hall + "factionSkill");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Skills + "dragList/panel/list/item1/learnBtn/label") == "学习"));
		}

		// The hall's skill icon lists the skills at their learnt level with the next level's cost; learning one raises it.
		[Fact]
		public void LearnASkillFromTheHall()
		{
			const string item = Skills + "dragList/panel/list/item0/";
			OpenSkills();
			Assert.Equal("仙盟攻击 2级", Taps.Text(item + "itemNameText"));
			// Learning costs 3000 copper and 150 contribution at level 2. After learning, the
			// shown contribution is 500 − 150 = 350 and the next level costs 4000 and 200.
			Assert.Equal("消耗铜钱:3000消耗贡献：150", Taps.Text(item + "materialText"));
			Assert.Equal("仙盟防御 0级", Taps.Text(Skills + "nameLabel"));
			Assert.Equal("当前贡献：500", Taps.Text(Skills + "donateLabel"));

			Taps.Click(item + "learnBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(item + "itemNameText") == "仙盟攻击 3级"));
			Assert.Equal("消耗铜钱:4000消耗贡献：200", Taps.Text(item + "materialText"));
			Assert.Equal("仙盟攻击 3级", Taps.Text(Skills + "nameLabel"));
			Assert.Equal("当前：攻击+60", Taps.Text(Skills + "currDescLabel"));
			Assert.Equal("当前贡献：350", Taps.Text(Skills + "donateLabel"));
		}

		// Learning needs the money, the contribution and the faction's level.
		[Theory]
		[InlineData(0, 500, 2, "货币不足，无法兑换")]
		[InlineData(10000, 100, 2, "仙盟贡献不足")]
		[InlineData(10000, 500, 1, "仙盟等级不足，无法兑换")]
		public void LearningRefused(int copper, int contribution, int factionLvl, string why)
		{
			bool learnt = false;
			MsgUtil.addEventListener("50100621", evt => learnt = true);
			// Contribution comes from field 2. In the second case, 100 is below the 150 that the
			// level costs.
			servers.Reply(10100620, "[{\"id\": 50100620, \"body\": {\"1\": [{\"1\": 1, \"2\": 2}], \"2\": " + contribution + "}}]");
			PlayerData.getInstance().data.moneyData.copper = copper;
			OpenSkills();
			// The faction level is lowered only after the window opens, just before the click.
			PlayerData.getInstance().data.factionVo.lvl = factionLvl;
			Taps.Click(Skills + "dragList/panel/list/item0/learnBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]" + why + "[-]"));
			GameServers.RunFrames(10);
			Assert.False(learnt);
		}

		// The hall's 俸禄: given (1) lights the hall and is not asked again today; without an elder (3) it may be asked again.
		[Theory]
		[InlineData(1, true)]
		[InlineData(3, false)]
		public void SalaryIsTakenOncePerDay(int hasSalary, bool taken)
		{
			servers.Reply(10100622, "[{\"id\": 50100622, \"body\": {\"1\": " + hasSalary + "}}]");
			// -1 is used by neither case, so the wait below passes only once the reply has set
			// `has`.
			FactionUtil.isGetSalary = false;
			HallPanel.has = -1;
			OpenHall();
			Taps.Click(Hall + "factionSalary");
			Assert.True(GameServers.RunUntil(() => HallPanel.has == hasSalary && (Taps.Find(Hall + "currentItemEffect") != null) == taken));
			Assert.Equal(taken, FactionUtil.isGetSalary);
		}
	}
}
