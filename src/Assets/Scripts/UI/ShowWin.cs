/*
 * Opens and closes windows by name in answer to "menuOpen" notifications. A static table maps each
 * name to a component type. getWin creates a GameObject named after the window, adds that
 * component and caches it in opened, so later calls reuse the same instance. openWin and closeWin
 * work on that cache. showCoexistWins opens a second window beside a main one, slides the main
 * window's parent left and remembers it in coexistMain until resetTween moves it back. A name
 * missing from the table gives null and opens nothing.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// "menuOpen" 的处理者：按 ModuleParam 的窗口名打开或关闭窗口
	/// </summary>
	public class ShowWin : Mediator
	{
		public const string NAME = "ShowWin";

		// 窗口名 -> 窗口类，新模块在这里加一行
		private static readonly Dictionary<string, Type> wins = new Dictionary<string, Type>
		{
			{ "Mall", typeof(MallWindow) },
			{ "auction", typeof(AuctionWindow) },
			{ "factionShop", typeof(FactionShopWindow) },
			{ "faction", typeof(FactionWindow) },
			{ "factionListWindow", typeof(FactionListWindow) },
			{ "factionCreate", typeof(CreateFactionWindow) },
			{ "factionDonate", typeof(FactionDonateWindow) },
			{ "FactionAutoAcceptWindow", typeof(FactionAutoAcceptWindow) },
			{ "factionListPopup", typeof(FactionListPopup) },
			{ "activity", typeof(ActivityWindow) },
			{ "packView", typeof(PackViewWindow) },
			{ "pack", typeof(PackWindow) },
			{ "itemDetail", typeof(ItemDetailWindow) },
			{ "Warehouse", typeof(WarehouseWindow) },
			{ "CompoundWindow", typeof(CompoundWindow) },
			{ "equipintensify", typeof(IntensifyWindow) },
			{ "equipupgrade", typeof(UpgradeEquipWindow) },
			{ "EquipToOrange", typeof(ToOrangeWindow) },
			{ "equipwash", typeof(EquipWashWindow) },
			{ "EquipInlay", typeof(InlayWindow) },
			{ "EquipInherit", typeof(QuenchingWindow) },
			{ "MECompound", typeof(MECompoundWindow) },
			{ "MountEquip", typeof(MountEquipWindow) },
			{ "Treasure", typeof(TreasureWindow) },
			{ "MixSkillPanel", typeof(MixSkillPanel) },
			{ "AllSkillPanel", typeof(AllSkillPanel) },
			{ "cutePet", typeof(CutePetWindow) },
			{ "UpdateFuse", typeof(PetFuseAddWindow) },
			{ "GetSkillWindow", typeof(GetSkillWindow) },
			{ "MixSkillWindow", typeof(MixSkillWindow) },
			{ "writeMail", typeof(WriteMailPane) },
			{ "mail", typeof(MailWindow) },
			{ "openServerActivity", typeof(OpenSAWindow) },
			{ "combineServerActivity", typeof(CombineSAWindow) },
			{ "spanServerActivity", typeof(SpanSAWindow) },
			{ "dailyServerActivity", typeof(DailySAWindow) },
			{ "festivalServerActivity", typeof(FestivalSAWindow) },
			{ "SettingWindow", typeof(SettingWindow) },
			{ "test", typeof(TestWindow) },
			{ "mapWorld", typeof(MapWorldWindow) },
			{ "tipsWindow", typeof(TipsWindow) },
			{ "TipsPanel", typeof(TipsPanel) },
			{ "npcTalk", typeof(NpcTalkPopup) },
			{ "taskDoneTip", typeof(TaskDoneTip) },
			{ "loopTaskWindow", typeof(LoopTaskWindow) },
			{ "chooseTaskWindow", typeof(ChooseTaskWindow) },
			{ "DailyTaskWindow", typeof(DailyTaskWindow) },
			{ "Hunter", typeof(HunterWindow) },
			{ "HunterAward", typeof(HunterAwardWindow) },
			{ "friend", typeof(FriendWindow) },
			{ "customService", typeof(CustomServiceWindow) },
			{ "Trade", typeof(TradeWindow) },
			{ "TalismanUpgrade", typeof(TalismanUpgradeWindow) },
			{ "TalismanSoul", typeof(TalismanSoulWindow) },
			{ "Masterpiece", typeof(MasterpieceWindow) },
			{ "peakVS", typeof(PeakVSWindow) },
			{ "peakVsCreateTeam", typeof(PeakCreateTeamWindow) },
			{ "peakVsJoinTeam", typeof(PeakJoinTeamWindow) },
			{ "peakVsRequest", typeof(PeakVsRequestWindow) },
			{ "peakVsTeamInfo", typeof(PeakVsTeamInfoWindow) },
			{ "peakVsRecord", typeof(PeakVsRecordWindow) },
			{ "peakVsRank", typeof(PeakVsRankWindow) },
			{ "peakVsMyBid", typeof(PeakVsMyBidWindow) },
			{ "peakVsBid", typeof(PeakBidWindow) },
			{ "peakVsState", typeof(PeakVsStateWindow) },
			{ "peakVsResult", typeof(PeakVsResultWindow) },
			{ "peakVsCombat", typeof(PeakVsCombatWindow) },
			{ "fuBenTeam", typeof(FuBenTeamWindow) },
			{ "fuBenRecruit", typeof(FuBenRecruitWindow) },
			{ "fuBenRecruitAvatar", typeof(RecruitAvatarWindow) },
			{ "fuBenZhanYao", typeof(FuBenZhanyaoWindow) },
			{ "MagicTower", typeof(MagicTowerWindow) },
			{ "fuBenList", typeof(FuBenListWindow) },
			{ "BossMainWindow", typeof(BossMainWindow) },
			{ "FECarInfoWindow", typeof(FECarInfoWindow) },
			{ "factionExpressCarWindow", typeof(FECarWindow) },
			{ "factionExpressRankWindow", typeof(FERankWindow) },
			{ "factionProtect", typeof(FactionProtectWindow) },
			{ "factionProtectRank", typeof(FactionProtectRank) },
			{ "SelfDeliveryWindow", typeof(DeliveryCarWindow) },
			{ "DeliveryAwardWindow", typeof(DeliveryAward) },
			{ "skill", typeof(SkillWindow) },
			{ "wingWindow", typeof(WingWindow) },
			{ "MountIllusion", typeof(MountIllusionWindow) },
			{ "mount", typeof(MountWindow) },
			{ "flaunt", typeof(FlauntWindow) },
			{ "ranking", typeof(RankingWindow) },
			{ "SpinPurchase", typeof(SpinPurchase) },
			{ "SpinRecharge", typeof(SpinRecharge) },
			{ "LoginGiftWindow", typeof(LoginGiftWindow) },
			{ "LoveGift", typeof(LoveGiftWindow) },
			{ "LevelAward", typeof(LevelAwardWindow) },
			{ "FundWindow", typeof(FundWindow) },
			{ "flyUpWindow", typeof(TrainingWindow) },
			{ "achievement", typeof(AchievementWindow) },
			{ "checkin", typeof(SignWindow) },
			{ "download", typeof(UpdateReBgWindow) },
			{ "FirstCharge", typeof(FirstChargeWindow) },
			{ "vip", typeof(VipWindow) },
			{ "PayWindow", typeof(PayWindow) },
			{ "fashion", typeof(FashionWindow) },
			{ "titleauto", typeof(TitleWindow) },
			{ "otherPlayerInfo", typeof(OtherPlayerInfoWinodw) },
			{ "playerInfo", typeof(PlayerInfoWindow) },
			{ "ChangeLifeWindow", typeof(ChangeLifeWindow) },
			{ "area", typeof(AreaWindow) },
			{ "TowardsWelkinWindow", typeof(TowardsWelkinWindow) },
			{ "TowardsWelkinRankWin", typeof(TowardsWelkinRankWin) },
			{ "TopWarRank", typeof(TopWarRankWindow) },
			{ "panicBuying", typeof(PanicBuyingWindow) },
			{ "divine", typeof(DivineWindow) },
			{ "marriage", typeof(MarriageWindow) },
			{ "GodsentMarriageWindow", typeof(GodsentMarriageWindow) },
			{ "chooseFlowerWindow", typeof(ChooseFlowerWindow) },
			{ "Sworn", typeof(SwornWindow) },
		};

		/// <summary>
		/// The single instance is made on the first getInstance call; the private constructor stops
		/// any other instance from being made.
		/// </summary>
		private static ShowWin instance;

		// 已创建的窗口
		private readonly Dictionary<string, Popup> opened = new Dictionary<string, Popup>();

		// 并排打开时被挤到左边的窗口
		private Popup coexistMain;

		public static ShowWin getInstance()
		{
			if (instance == null)
				instance = new ShowWin();
			return instance;
		}

		private ShowWin() : base(NAME)
		{
		}

		public override IList<string> ListNotificationInterests()
		{
			// Only "menuOpen" reaches HandleNotification, so the method does not check the
			// notification name.
			return new List<string> { "menuOpen" };
		}

		public override void HandleNotification(INotification notification)
		{
			// A body that is not a ModuleParam, or one with no name, is ignored; isClose chooses
			// closing over opening, and pos and type are used only when opening.
			ModuleParam param = notification.Body as ModuleParam;
			if (param == null || string.IsNullOrEmpty(param.name))
				return;
			if (param.isClose)
				closeWin(param.name);
			else
				openWin(param.name, param.pos, param.type);
		}

		/// <summary>
		/// 按名字取窗口；create 为真时没有就创建（未打开）
		/// </summary>
		public Popup getWin(string name, bool create = true)
		{
			Popup win;
			// An entry that compares equal to null falls through and is created again.
			if (opened.TryGetValue(name, out win) && win != null)
				return win;
			Type type;
			// With create false, or a name missing from the table, nothing is built and null comes
			// back; closeWin relies on this, so closing never creates a window.
			if (!create || !wins.TryGetValue(name, out type))
				return null;
			GameObject go = new GameObject(name);
			// The new window is cached right away, before anyone shows it, so the next getWin with
			// this name returns it even if it was never opened.
			win = go.AddComponent(type) as Popup;
			opened[name] = win;
			return win;
		}

		// type:窗口的页签(show(int) 收到)
		public Popup openWin(string name, MyVector pos = null, int type = 0)
		{
			// Creates the window through getWin if needed; a name not in the table returns null
			// and shows nothing.
			Popup win = getWin(name);
			if (win == null)
				return null;
			if (pos != null)
				win.setTargetPos(new Vector3(pos.x, pos.y, pos.z));
			win.show(type);
			return win;
		}

		public void closeWin(string name)
		{
			Popup win = getWin(name, false);
			// Only a window that is showing is destroyed; a hidden window or one never built is
			// left alone.
			if (win != null && win.isShow)
				win.destroy();
		}

		/// <summary>
		/// 在 mainName 窗口旁边打开 coexistName 窗口，主窗口左移让出位置
		/// </summary>
		public void showCoexistWins(string mainName, string coexistName, int type)
		{
			Popup win = getWin(coexistName);
			if (win == null)
				return;
			// A PackViewWindow gets type through setWindowType and is shown with no argument; any
			// other window gets type through show.
			PackViewWindow pack = win as PackViewWindow;
			if (pack != null)
			{
				pack.setWindowType(type);
				win.show();
			}
			else
				win.show(type);

			Popup main = getWin(mainName, false);
			// If the main window was never built or has no parent, the coexisting window still
			// opens, but nothing slides and coexistMain keeps its old value.
			if (main == null || main.getParent() == null)
				return;
			coexistMain = main;
			// The parent tweens to local x = -w/2 over the standard window show time, e.g. w = 600
			// moves it to x = -300; the target is a fixed position, not an offset from where the
			// parent is now.
			TweenPosition.Begin(main.getParent().gameObject, MainWinUtil.showWinTime, new Vector3(-main.w / 2, 0, 0));
		}

		/// <summary>
		/// 并排的窗口关闭后，主窗口回到原位
		/// </summary>
		public void resetTween()
		{
			// Moves the remembered main window's parent back to local zero over the same time,
			// then forgets it, so a second call does nothing.
			if (coexistMain != null && coexistMain.getParent() != null)
				TweenPosition.Begin(coexistMain.getParent().gameObject, MainWinUtil.showWinTime, Vector3.zero);
			coexistMain = null;
		}
	}
}
