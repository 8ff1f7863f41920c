/*
 * Runs the role window's fashion and title pages end to end in the engine: each test taps UI paths
 * through Taps, lets frames pass with GameServers.RunUntil or RunFrames, and checks icons, labels
 * and PlayerData. The constructor connects the servers, registers the fashion proxy, loads two
 * role models, opens the player info window and waits for the cloth list, so each test starts on
 * the fashion page. A test needing another server answer queues it with servers.Reply before the
 * tap whose request it answers. Dispose puts back the career and category the constructor set and
 * closes the servers.
 */
using System;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.VipPayShop
{
	// The fashion window, the role window's 时装 page: clothes and weapons (10101101), their properties, buying one
	// not owned (the mall's buy window), making one permanent; the title page (10101102..05) and a new title's window.
	[Collection("Engine")]
	public class FashionTests : IDisposable
	{
		const string Tabs = "FashionPanel/tabbed/contents/";
		/// <summary>
		/// Rows of the title page's list, named item0, item1 and so on.
		/// </summary>
		const string Titles = Tabs + "Title/dragList/panel/list/";
		readonly GameServers servers = new GameServers();

		public FashionTests()
		{
			servers.Connect();
			AppFacade.getInstance().RegisterProxy(new FashionProxy());
			AppFacade.getInstance().RemoveMediator(FashionMediator.NAME);
			// the window turns the hero's own model and a fashion's details a model of its career (career 1's, blank here),
			// which the scene has loaded before
			PlayerData.getInstance().data.career = 1;
			PlayerData.getInstance().data.category = "roles";
			int loaded = 0;
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10001", "roles"), p => loaded++);
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("10000", "roles"), p => loaded++);
			// RunUntil gives false if either load never calls back, so the constructor, and with
			// it every test, fails here.
			Assert.True(GameServers.RunUntil(() => loaded == 2));
			MainWinUtil.lastClickTime = -1;	// the role window's page buttons take no tap within half a second of the last
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("playerInfo"));
			// The window needs a few frames to build before its page button takes a tap.
			GameServers.RunFrames(3);
			Taps.Click("ButtonList/content/fashion");
			// The second cloth slot showing 103010002 marks the list as filled from the server's
			// answer.
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Tabs + "cloth/fashion1") == "103010002"));
			GameServers.RunFrames(2);
		}

		public void Dispose()
		{
			PlayerData.getInstance().data.career = 0;
			PlayerData.getInstance().data.category = null;
			servers.Dispose();
		}

		[Fact]
		public void ClothesWeaponsAndTheirProperties()
		{
			Assert.Equal("103010001", Taps.Icon(Tabs + "cloth/fashion0"));
			Taps.Click("FashionPanel/containFashion/saveBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Find("FashionProPanel") != null));
			// All the panel's labels are joined with "|", so each Contains check finds its text
			// whichever label holds it.
			string pro = string.Join("|", Array.ConvertAll(Taps.Find("FashionProPanel").GetComponentsInChildren<UILabel>(), l => l.text));
			Assert.Contains("攻击：", pro);
			Assert.Contains("120", pro);
			Assert.Contains("500", pro);

			Taps.ClickText("武器");
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Tabs + "weapon/fashion0") == "103020001"));
		}

		[Fact]
		public void BuyingAFashionNotOwnedGoesThroughTheMallBuyWindow()
		{
			Taps.Click(Tabs + "cloth/fashion1");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onMallBuyBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onMallBuyBtn");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallBuyWindow/content/costTotalPriceText") == "888"));
			GameServers.RunFrames(2);
			Taps.Click("MallBuyWindow/content/mybutton");
			GameServers.RunFrames(2);
			// Queued before the alert's confirm: the next list answer owns only 103010002, so it
			// moves into slot 0 and slot 1 goes.
			servers.Reply(10101101, "[{\"id\": 50101101, \"body\": {\"1\": 2, \"2\": [{\"1\": 103010002, \"2\": 1}]}}]");
			Taps.Click("myAlert/content/mybutton");
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Tabs + "cloth/fashion0") == "103010002" && Taps.Find(Tabs + "cloth/fashion1") == null));
		}

		[Fact]
		public void RefusedFashionBuyAsksNoNewList()
		{
			servers.Reply(10101106, "[{\"id\": 50101106, \"error\": 5}]");
			// Counts list answers; after the refused buy (error 5), forty frames with none show
			// that no new list was asked for.
			int lists = 0;
			MsgUtil.addEventListener("50101101", evt => lists++);
			AppFacade.getInstance().SendNotification("sBuyFashionDirectly", 103010002);
			GameServers.RunFrames(40);
			Assert.Equal(0, lists);
		}

		[Fact]
		public void PermanentFashionWithTheMaterialInTheBag()
		{
			AppFacade.getInstance().RegisterProxy(new PackProxy());
			AppFacade.getInstance().SendNotification("sGetPackInfo", 2);
			// A count of 25 marks the bag's answer as arrived, so the detail window can find the
			// material for making the fashion permanent.
			Assert.True(GameServers.RunUntil(() => PackListUtil.getInstance().packCounts == 25));
			Taps.Click(Tabs + "cloth/fashion1");
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onFashionBtn") != null));
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onFashionBtn");
			GameServers.RunFrames(3);
			// The list answer after the confirm owns only 103010001, which then fills slot 0
			// alone.
			servers.Reply(10101101, "[{\"id\": 50101101, \"body\": {\"1\": 2, \"2\": [{\"1\": 103010001, \"2\": 1}]}}]");
			Taps.Click("tipsWindow/content/btnConfirm");
			Assert.True(GameServers.RunUntil(() => Taps.Icon(Tabs + "cloth/fashion0") == "103010001" && Taps.Find(Tabs + "cloth/fashion1") == null));
		}

		void OpenTitles()
		{
			Taps.ClickText("称号");
			Assert.True(GameServers.RunUntil(() => Taps.Find(Titles + "item2/bg") != null));
			GameServers.RunFrames(2);
		}

		[Fact]
		public void TitlesListWornOwnedAndNotOwned()
		{
			OpenTitles();
			// item0 is the worn title, so its box is drawn selected.
			Assert.Equal("CheckBox_selectedImage", Taps.Find(Titles + "item0/mycheckbox/box").GetComponent<UISprite>().spriteName);
			Assert.NotNull(Taps.Find(Titles + "item1/Image1000002"));
			Assert.Equal(1000001, PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id);

			Taps.Click(Titles + "item1");
			Assert.True(GameServers.RunUntil(() => Taps.Text(Tabs + "Title/titleDesc").StartsWith("仙盟中崭露头角\n剩余时间：")));
			Assert.Equal("获取途径：加入仙盟", Taps.Text(Tabs + "Title/titleOutput"));
			Assert.Equal("1000002", Taps.Find("FashionPanel/titleImage").GetComponent<UISprite>().spriteName);

			Taps.Click(Titles + "item2/mycheckbox");
			// item2 is not owned: its box gives a notice instead, yet its description still shows.
			Assert.True(GameServers.RunUntil(() => Notice.Text() == "[ffee02]尚未获得该称号[-]"));
			Assert.Equal("武学登峰造极", Taps.Text(Tabs + "Title/titleDesc"));
		}

		[Fact]
		public void WearingATitleTellsTheServerAndARefusalRestoresTheList()
		{
			OpenTitles();
			bool chose = false;
			MsgUtil.addEventListener("50101103", evt => chose = true);
			Taps.Click(Titles + "item1/mycheckbox");
			Assert.True(GameServers.RunUntil(() => chose));
			Assert.Equal(1000002, PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id);

			// taking it off refused: the list is asked again and shows the server's
			servers.Reply(10101104, "[{\"id\": 50101104, \"error\": 9}]");
			// Clearing the worn title lets the wait below see when the list, asked again after the
			// refused take-off, comes back with 1000001.
			PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] = null;
			Taps.Click(Titles + "item1/mycheckbox");
			Assert.True(GameServers.RunUntil(() => PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE] != null));
			Assert.Equal(1000001, PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id);
		}

		[Fact]
		public void NewTitleOpensItsWindowAndConfirmWearsIt()
		{
			// The list answer is followed by a new title push for 1000002, which opens the
			// titleauto window.
			servers.Reply(10101102, "[{\"id\": 50101102, \"body\": {\"1\": [{\"1\": 1000001, \"2\": 1, \"3\": 1}]}}, {\"id\": 80101101, \"body\": {\"1\": {\"1\": 1000002, \"2\": 1}}}]");
			Taps.ClickText("称号");
			Assert.True(GameServers.RunUntil(() => Taps.Text("titleauto/content/title/tipsLabel") == "获得称号【仙盟新秀】"));
			GameServers.RunFrames(2);
			bool chose = false;
			MsgUtil.addEventListener("50101103", evt => chose = true);
			Taps.Click("titleauto/content/btnConfirm");
			Assert.True(GameServers.RunUntil(() => chose));
			Assert.Equal(1000002, PlayerData.getInstance().data.titleList[ToolUtil.PART_TITLE].id);
			// Confirming wears the title and closes its window.
			Assert.False(TitleWindow.isShowing);
		}
	}
}
