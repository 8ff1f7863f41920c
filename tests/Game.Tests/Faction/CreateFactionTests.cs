using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Faction
{
	[Collection("Engine")]
	public class CreateFactionTests : FactionServers
	{
		/// <summary>
		/// The bottom bar is shown for level 10, and the faction icon opens the list because the
		/// player has no faction yet.
		/// </summary>
		static void OpenCreate()
		{
			ExpPanel.getInstance().callShow(10);
			Taps.Click("ExpPanel/ExpFaction");
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionListWindow/createBtn") != null));
			// Finding the button is not enough: two frames pass before it is tapped.
			GameServers.RunFrames(2);
			Taps.Click("factionListWindow/createBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("factionCreate/content/input/UILabel") == "请输入仙盟名称"));
		}

		static void TypeName(string name)
		{
			UIInput input = Taps.Find("factionCreate/content/input").GetComponent<UIInput>();
			input.isSelected = true;
			// The value is cleared first so that Insert leaves exactly the given name, not the
			// hint or earlier text.
			input.value = "";
			input.Insert(name);
		}

		// The list's "create" opens the creation window; a first-tier faction is made and its window replaces the list.
		[Fact]
		public void CreateAFactionFromTheList()
		{
			OpenCreate();
			TypeName("逍遥阁");
			Taps.Click("factionCreate/content/noOneBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "nameLabel") == "仙盟：逍遥阁"));
			Assert.Null(Taps.Find("factionCreate"));
			Assert.True(GameServers.RunUntil(() => Taps.Find("factionListWindow") == null));	// it shrinks away
			Assert.Equal(7, PlayerData.getInstance().data.factionVo.index);
		}

		// A second-tier faction without the token in the bag: the alert offers to buy it, and a yes creates the faction.
		[Fact]
		public void SecondTierWithoutTheTokenOffersToBuyIt()
		{
			OpenCreate();
			TypeName("逍遥阁");
			Taps.Click("factionCreate/content/noTwoBtn");
			Assert.True(GameServers.RunUntil(() => (Taps.Text("myAlert/content/desLabel") ?? "").StartsWith("建盟令不足，是否花费100元宝购买")));
			// Past the first 16 characters, the alert must still name the token it offers to buy.
			Assert.Contains("建盟令", Taps.Text("myAlert/content/desLabel").Substring(16));
			GameServers.RunFrames(3);
			Taps.ClickText("确定", "myAlert");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Main + "nameLabel") == "仙盟：逍遥阁"));
		}

		// A name left as the hint (null: nothing typed), or emptied, is refused and nothing is sent.
		[Theory]
		[InlineData(null)]
		[InlineData("")]
		public void EmptyNameIsRefused(string name)
		{
			bool created = false;
			// Any creation reply would set the flag. It must stay false.
			MsgUtil.addEventListener("50100605", evt => created = true);
			OpenCreate();
			// With null nothing is typed, so the input still holds only its hint.
			if (name != null) TypeName(name);
			Taps.Click("factionCreate/content/noOneBtn");
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]仙盟名称不能为空[-]"));
			// Ten more frames give a late reply the chance to show before the check.
			GameServers.RunFrames(10);
			Assert.False(created);
			Assert.NotNull(Taps.Find("factionCreate"));
		}
	}
}
