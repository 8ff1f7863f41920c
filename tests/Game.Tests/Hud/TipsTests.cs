using System;
using System.Linq;
using AssemblyCSharp;
using Game.Tests.Support;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hud
{
	[Collection("Engine")]
	public class TipsTests : HudServers
	{
		static bool Shows(string under, string text)
		{
			GameObject go = Taps.Find(under);
			// False when nothing is found under the path, and it also searches nested labels.
			return go != null && go.GetComponentsInChildren<UILabel>().Any(l => l.text == text);
		}

		// A help text opens in TipsPanel with its title; a tap around it closes it, and so does a link's "close" (menuOpen).
		[Fact]
		public void TipsPanelShowsAHelpTextAndCloses()
		{
			TipsPanel.getInstance().ShowWindow("强化可提升装备属性。", "帮助");
			GameServers.RunFrames(3);
			Assert.Equal("帮助", Taps.Text("TipsPanel/content/title"));
			Assert.Equal("强化可提升装备属性。", Taps.Text("TipsPanel/content/InfoLabel"));
			// The tap lands on the panel around the content, not on the content.
			Taps.Click("TipsPanelPanel");
			GameServers.RunFrames(1);
			Assert.Null(Taps.Find("TipsPanel"));

			TipsPanel.getInstance().ShowWindow("说明");
			GameServers.RunFrames(3);
			// The module's menuOpen with -1, 2 closes the panel.
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("TipsPanel", -1, 2, null));
			GameServers.RunFrames(1);
			Assert.Null(Taps.Find("TipsPanel"));
		}

		// A mall fashion's details offer making it permanent: the tip names the material it costs and how many the bag holds;
		// short of it, confirming offers to buy the material.
		[Fact]
		public void PermanentFashionTipsCostAndOffersTheMaterial()
		{
			// Empties list 25, so the bag holds none of the material ("0个") and the confirm leads
			// to buying it.
			PackListUtil.getInstance().setDataProvides(25, new System.Collections.Generic.List<PackUpdateVO>());
			ToolVO fashion = MoreUtil.PackVo("103010001");
			fashion.mallData = new MallItemVO { curr_price = 100 };
			ItemDetailUtil.openDetail(16, fashion);
			Assert.True(GameServers.RunUntil(() => Taps.Find("itemDetail/onFashionBtn") != null));
			// The detail's buttons take taps only from a later frame.
			GameServers.RunFrames(2);
			Taps.Click("itemDetail/onFashionBtn");
			GameServers.RunFrames(3);
			Assert.Equal("消耗强化石×3，可将[ff00ff]霓裳羽衣[-]转为永久", Taps.Text("tipsWindow/content/tipsLabel1"));
			Assert.Equal("背包中已有强化石：0个", Taps.Text("tipsWindow/content/tipsLabel2"));
			Taps.Click("tipsWindow/content/btnConfirm");
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallBuyWindow/content/priceText") == "10"));
			Assert.Null(Taps.Find("tipsWindow"));
		}

		// A fashion about to expire: the auto tip tells the time left and offers renewing it in the shop.
		[Fact]
		public void ExpiringFashionOffersRenewal()
		{
			PlayerData.getInstance().data.nickname = "Hero01";
			PackUpdateVO fashion = new PackUpdateVO(1, 3, "103010001", 1);
			// 7200 s of time left shows as "2时0分".
			fashion.equipData = new PackEquipUpdateVO { fashionVo = new FashionVo { serverLeftTime = 7200 } };
			// The object's name is the root of the paths asserted below.
			AutoWindow window = new GameObject("fashionauto").AddComponent<AutoWindow>();
			AutoWindow.getInstance().setVo(fashion);
			window.show();
			GameServers.RunFrames(3);
			Assert.Equal("Hero01，您的时装【霓裳羽衣】剩余2时0分，到期后将消失，是否续费【霓裳羽衣】？", Taps.Text("fashionauto/content/tipsLabel"));
			Taps.ClickText("续费", "fashionauto");
			GameServers.RunFrames(3);
			Assert.NotNull(Taps.Find("ShopBuyWindow"));
		}

		// Without fashions the fashion page tells so and its button opens the mall on fashions.
		[Fact]
		public void EmptyFashionPageLeadsToTheMall()
		{
			OpenHud();
			new GameObject("EmptyTips").AddComponent<EmptyTips>().transform.parent = DataUtils.getWindowUIGo.transform;
			GameServers.RunFrames(2);
			Assert.True(Shows("EmptyTips", "您还没有时装"));
			Taps.ClickText("购买", "EmptyTips");
			// The mall's tab is chosen on the tap, before the mall window comes.
			Assert.Equal(MallConfig.FASHION, MallWindow.selectIndex);
			Assert.True(GameServers.RunUntil(() => Taps.Text("MallPanel/frameGo/titleLabel") == "商城"));
		}

		// The first time a feature is met a dialog tells about it (first tips config) and hides the HUD until "确定";
		// an index the config lacks shows nothing.
		[Fact]
		public void FirstTipTellsAboutAFeature()
		{
			OpenHud();
			FirstTipDialog.Show(40001);
			GameServers.RunFrames(2);
			Assert.True(Shows("FristTipDialog", "仙盟战每周六20:00开启，参战仙盟的成员进入战场后击败对方守卫即可获胜。"));
			Taps.ClickText("确定", "FristTipDialog");
			GameServers.RunFrames(1);
			Assert.Null(Taps.Find("FristTipDialog"));

			// An index the config lacks.
			FirstTipDialog.Show(49999);
			GameServers.RunFrames(2);
			// Such an index makes no dialog at all, not even an empty one.
			Assert.Null(FirstTipDialog.instance);
			Assert.Null(Taps.Find("FristTipDialog"));
		}

		// The PK tip explains red names; its close button comes after 3 s and closing guides to the bag icon of the bar.
		[Fact]
		public void PkTipClosesIntoTheBagGuide()
		{
			OpenHud();
			PkTipsPopup tip = PkTipsPopup.getInstance();
			tip.show();
			GameServers.RunFrames(2);
			Assert.Contains(tip.GetComponentsInChildren<UILabel>(), l => l.text == LanUtil.getValue(110217));
			// Inactive buttons are searched too, because the close button starts hidden.
			Button close = tip.GetComponentsInChildren<Button>(true).Single(b => b.styleName == "closeButton");
			Assert.False(close.gameObject.activeSelf);
			Assert.True(GameServers.RunUntil(() => close.gameObject.activeSelf));
			// It takes taps only a frame after it shows.
			GameServers.RunFrames(1);
			Taps.Click(close.gameObject);
			Assert.Equal("201201016", NewBieUtil.curGuideFun);
			Assert.True(ExpPanel.isShow);
			Assert.NotNull(Taps.Find("ExpPanel/ExpPack"));
		}
	
		// A tip dialog shows its text; each of its two buttons calls its own answer and closes the dialog.
		[Fact]
		public void TipDialogAnswersWithTheChosenButton()
		{
			string answer = null;
			TipDialog.Show("网络已断开，是否重连？", () => answer = "重连", () => answer = "退出");
			GameServers.RunFrames(3);
			Assert.True(Shows("TipDialog", "网络已断开，是否重连？"));
			// Button2 carries the second answer.
			Taps.Click("TipDialog/Button2");
			Assert.Equal("退出", answer);
			Assert.False(TipDialog.IsOpen());
		}

		// An image alert shows above the bottom of the HUD and fades away.
		[Fact]
		public void ImageAlertFadesAway()
		{
			OpenHud();
			ImageAlert.show("qiyuetishi");
			Assert.NotNull(DataUtils.getBottomMiddleGo.GetComponentInChildren<Image>());
			// The image removes itself when the fade ends.
			Assert.True(GameServers.RunUntil(() => DataUtils.getBottomMiddleGo.GetComponentInChildren<Image>() == null));
		}
	}
}
