using PureMVC.Patterns;

namespace AssemblyCSharp
{
	/// <summary>
	/// 游戏的 PureMVC 门面：启动时注册命令、代理和 "menuOpen" 的处理者 ShowWin
	/// </summary>
	public class AppFacade : Facade
	{
		private static AppFacade instance;

		public static AppFacade getInstance()
		{
			if (instance == null)
			{
				instance = new AppFacade();
				instance.startUp();
			}
			return instance;
		}

		private void startUp()
		{
			registerProxies();
			registerCommands();
			RegisterMediator(ShowWin.getInstance());
		}

		// 代理：一行一个
		private void registerProxies()
		{
			RegisterProxy(new AuctionProxy());
			RegisterProxy(new EquipWashProxy());
			RegisterProxy(new IntensifyProxy());
			RegisterProxy(new UpgradeEquipProxy());
			RegisterProxy(new ToOrangeProxy());
			RegisterProxy(new InlayProxy());
			RegisterProxy(new QuenchingProxy());
			RegisterProxy(new CompoundProxy());
			RegisterProxy(new MountEquipProxy());
			RegisterProxy(new MallProxy());
			RegisterProxy(new FactionShopProxy());
			RegisterProxy(new FactionProxy());
			RegisterProxy(new ActivityProxy());
			RegisterProxy(new ServingActivityProxy());
			RegisterProxy(new TaskProxy());
			RegisterProxy(new DailyTaskProxy());
			RegisterProxy(new HunterProxy());
			RegisterProxy(new TalismanSoulProxy());
			RegisterProxy(new MasterpieceProxy());
			RegisterProxy(new PeakVSProxy());
			RegisterProxy(new FuBenProxy());
			RegisterProxy(new FuBenTeamProxy());
			RegisterProxy(new MagicTowerProxy());
			RegisterProxy(new BossProxy());
			RegisterProxy(new TreasureMapProxy());
			RegisterProxy(new MailProxy());
			RegisterProxy(new FECarProxy());
			RegisterProxy(new FERankProxy());
			RegisterProxy(new FactionProtectProxy());
			RegisterProxy(new FactionFightingProxy());
			RegisterProxy(new DeliveryProxy());
			RegisterProxy(new PackProxy());
			RegisterProxy(new WarehouseProxy());
			RegisterProxy(new TreasureProxy());
			RegisterProxy(new TestProxy());
			RegisterProxy(new SettingProxy());
			RegisterProxy(new BuffProxy());
			RegisterProxy(new RankingProxy());
			RegisterProxy(new FriendProxy());
			RegisterProxy(new TradeProxy());
			RegisterProxy(new FeedBackProxy());
			RegisterProxy(new WingProxy());
		}

		// 命令：通知名 -> 命令，一行一个，按模块分组
		private void registerCommands()
		{
			// 背包
			RegisterCommand("sGetPackInfo", typeof(PackCommand));
			RegisterCommand("sGetPackCellOpenInfo", typeof(PackCommand));
			RegisterCommand("sOpenPackCell", typeof(PackCommand));
			RegisterCommand("sPackSort", typeof(PackCommand));
			RegisterCommand("sUsePackItem", typeof(PackCommand));
			RegisterCommand("sSellItem", typeof(PackCommand));
			RegisterCommand("sDropPackItem", typeof(PackCommand));
			// 仓库
			RegisterCommand("sWarehouseInfo", typeof(WarehouseCommand));
			RegisterCommand("sPutInWarehouse", typeof(WarehouseCommand));
			RegisterCommand("sTakeOutWarehouse", typeof(WarehouseCommand));
			RegisterCommand("sSortWarehouse", typeof(WarehouseCommand));
			RegisterCommand("sEnableWarehouse", typeof(WarehouseCommand));
			// 宝箱
			RegisterCommand("sTreasurePanelInfo", typeof(TreasureCommand));
			RegisterCommand("sTreasureRecord", typeof(TreasureCommand));
			RegisterCommand("sDrawOnce", typeof(TreasureCommand));
			RegisterCommand("sFreeDraw", typeof(TreasureCommand));
			RegisterCommand("sDrawTenTimes", typeof(TreasureCommand));
			RegisterCommand("sDrawFiftyTimes", typeof(TreasureCommand));
			// 装备洗练
			RegisterCommand("sEquipWash", typeof(EquipWashCommand));
			RegisterCommand("sEquipWashSave", typeof(EquipWashCommand));
			RegisterCommand("sEquipWashInfo", typeof(EquipWashCommand));
			// 装备强化
			RegisterCommand("sGetIntensifyEquipInfo", typeof(IntensifyCommand));
			RegisterCommand("sIntensifyEquip", typeof(IntensifyCommand));
			// 装备升级
			RegisterCommand("sGetUpgradeEquipInfo", typeof(UpgradeEquipCommand));
			RegisterCommand("sUpgradeEquip", typeof(UpgradeEquipCommand));
			// 装备升橙
			RegisterCommand("s_ToOrange", typeof(ToOrangeCommand));
			// 宝石镶嵌
			RegisterCommand("sAddJewel", typeof(InlayCommand));
			RegisterCommand("sRemoveJewel", typeof(InlayCommand));
			RegisterCommand("sReplaceJewel", typeof(InlayCommand));
			// 淬炼
			RegisterCommand("sQuenchingItem", typeof(QuenchingCommand));
			// 合成
			RegisterCommand("sGetCompoundInfo", typeof(CompoundCommand));
			RegisterCommand("sCompoundItem", typeof(CompoundCommand));
			// 坐骑装备
			RegisterCommand("sMountEquipPanelInfo", typeof(MountEquipCommand));
			RegisterCommand("sPutUpEquip", typeof(MountEquipCommand));
			RegisterCommand("sGetOffEquip", typeof(MountEquipCommand));
			RegisterCommand("sEquipCompound", typeof(MountEquipCommand));
			// 商城
			RegisterCommand("sGetMallInfo", typeof(MallCommand));
			RegisterCommand("sMallBuy", typeof(MallCommand));
			// 仙盟
			RegisterCommand("sHasFaction", typeof(FactionCommand));
			RegisterCommand("sFactionList", typeof(FactionCommand));
			RegisterCommand("sJoinInFaction", typeof(FactionCommand));
			RegisterCommand("sCancelJoinInFaction", typeof(FactionCommand));
			RegisterCommand("sCreateFaction", typeof(FactionCommand));
			RegisterCommand("sMyFactionInfo", typeof(FactionCommand));
			RegisterCommand("sMemberManager", typeof(FactionCommand));
			RegisterCommand("sFactionLog", typeof(FactionCommand));
			RegisterCommand("sFactionAudit", typeof(FactionCommand));
			RegisterCommand("sAcceptFactionAudit", typeof(FactionCommand));
			RegisterCommand("sRejectFactionAudit", typeof(FactionCommand));
			RegisterCommand("sFactionAccept", typeof(FactionCommand));
			RegisterCommand("sfactionPostMan", typeof(FactionCommand));
			RegisterCommand("sfactionChangeToLeager", typeof(FactionCommand));
			RegisterCommand("sLeaveFaction", typeof(FactionCommand));
			RegisterCommand("sExitFaction", typeof(FactionCommand));
			RegisterCommand("sEditFactionIntro", typeof(FactionCommand));
			RegisterCommand("sRecruitFaction", typeof(FactionCommand));
			RegisterCommand("sFactionDonate", typeof(FactionCommand));
			RegisterCommand("sDonateLeft", typeof(FactionCommand));
			RegisterCommand("sFactionSkill", typeof(FactionCommand));
			RegisterCommand("sLearnFactionSkill", typeof(FactionCommand));
			RegisterCommand("sCrystal_FactionList", typeof(FactionCommand));
			RegisterCommand("sEnterOtherFaction", typeof(FactionCommand));
			// 帮派商店
			RegisterCommand("sGetFactionShopInfo", typeof(FactionShopCommand));
			RegisterCommand("sExchangeFactionShop", typeof(FactionShopCommand));
			// 活动
			RegisterCommand("sGetActivityListInfo", typeof(ActivityCommand));
			RegisterCommand("sClickActivity", typeof(ActivityCommand));
			// 开服/合服/日常/节日活动
			RegisterCommand("sGetActivityPanelInfo", typeof(ServingActivityCommand));
			RegisterCommand("sOpenActivity", typeof(ServingActivityCommand));
			RegisterCommand("sGetActivityAward", typeof(ServingActivityCommand));
			// 任务:任务栏、NPC 对话、日常(跑环)与试炼任务
			RegisterCommand("sTaskList", typeof(TaskCommand));
			RegisterCommand("sNpcTaskList", typeof(TaskCommand));
			RegisterCommand("sAcceptTask", typeof(TaskCommand));
			RegisterCommand("sDeliverTask", typeof(TaskCommand));
			RegisterCommand("sAbandonTask", typeof(TaskCommand));
			RegisterCommand("dramaTaskFinish", typeof(TaskCommand));
			RegisterCommand("sLoopTaskInfo", typeof(TaskCommand));
			RegisterCommand("sLoopTaskState", typeof(TaskCommand));
			RegisterCommand("sRefreshStar", typeof(TaskCommand));
			RegisterCommand("sTaskFinishAll", typeof(TaskCommand));
			RegisterCommand("sTrialTaskInfo", typeof(TaskCommand));
			RegisterCommand("sFastFinish", typeof(TaskCommand));
			RegisterCommand("sTrialFinishAll", typeof(TaskCommand));
			// 每日任务
			RegisterCommand("SGetDailyTaskInfo", typeof(DailyTaskCommand));
			RegisterCommand("SGetDailyTaskReward", typeof(DailyTaskCommand));
			// 猎魔
			RegisterCommand("sEnterHunter", typeof(HunterCommand));
			RegisterCommand("sGetHunterShop", typeof(HunterCommand));
			RegisterCommand("sBuyHunterShop", typeof(HunterCommand));
			RegisterCommand("sGetHunterRank", typeof(HunterCommand));
			// 法宝升级
			RegisterCommand("sGetTalismanUpgradeInfo", typeof(TalismanUpgradeCommand));
			RegisterCommand("sActivityTalismanUpgrade", typeof(TalismanUpgradeCommand));
			RegisterCommand("sUpgradeTalisman", typeof(TalismanUpgradeCommand));
			// 法宝器魂(佩戴/卸下两个法宝窗口共用)
			RegisterCommand("sGetTalismanSoulInfo", typeof(TalismanSoulCommand));
			RegisterCommand("sActivityTalismanSoul", typeof(TalismanSoulCommand));
			RegisterCommand("sSoulTalisman", typeof(TalismanSoulCommand));
			RegisterCommand("sChangeTalisman", typeof(TalismanSoulCommand));
			// 仙器
			RegisterCommand("sMasterPieceInfo", typeof(MasterpieceCommand));
			RegisterCommand("sUpgradeMasterpiece", typeof(MasterpieceCommand));
			RegisterCommand("sWearMasterpiece", typeof(MasterpieceCommand));
			// 巅峰之战
			RegisterCommand("sPeakEnroll", typeof(PeakVSCommand));
			RegisterCommand("sPeakEnter", typeof(PeakVSCommand));
			RegisterCommand("sPeakCreateTeam", typeof(PeakVSCommand));
			RegisterCommand("sPeakTeamInfo", typeof(PeakVSCommand));
			RegisterCommand("sPeakMyTeamInfo", typeof(PeakVSCommand));
			RegisterCommand("sPeakTeamList", typeof(PeakVSCommand));
			RegisterCommand("sPeakJoinTeam", typeof(PeakVSCommand));
			RegisterCommand("sPeakRequestList", typeof(PeakVSCommand));
			RegisterCommand("rPeakResponseRequest", typeof(PeakVSCommand));
			RegisterCommand("sPeakKickedTeam", typeof(PeakVSCommand));
			RegisterCommand("sPeakAssignTeamer", typeof(PeakVSCommand));
			RegisterCommand("sPeakDivisionInfo", typeof(PeakVSCommand));
			RegisterCommand("sPeakInvite", typeof(PeakVSCommand));
			RegisterCommand("sPeakResponseInvite", typeof(PeakVSCommand));
			RegisterCommand("sPeakDissolutionTeam", typeof(PeakVSCommand));
			RegisterCommand("sPeakExitTeam", typeof(PeakVSCommand));
			RegisterCommand("sPeakWorthRank", typeof(PeakVSCommand));
			RegisterCommand("sPeakVsSchemeList", typeof(PeakVSCommand));
			RegisterCommand("sPeakMyRecord", typeof(PeakVSCommand));
			RegisterCommand("sPeakBidList", typeof(PeakVSCommand));
			RegisterCommand("sPeakBid", typeof(PeakVSCommand));
			RegisterCommand("sPeakMyBidInfo", typeof(PeakVSCommand));
			RegisterCommand("sPeakCombatResult", typeof(PeakVSCommand));
			// 副本
			RegisterCommand("sExchallengeFuben", typeof(FuBenCommand));
			RegisterCommand("sFubenExit", typeof(FuBenCommand));
			RegisterCommand("sFubenPause", typeof(FuBenCommand));
			RegisterCommand("sFubenStart", typeof(FuBenCommand));
			RegisterCommand("sTurnCard", typeof(FuBenCommand));
			RegisterCommand("sFubenList", typeof(FuBenCommand));
			RegisterCommand("sFubenChapter", typeof(FuBenCommand));
			RegisterCommand("sFubenZhanyao", typeof(FuBenCommand));
			RegisterCommand("sZhayaoAwardInfo", typeof(FuBenCommand));
			RegisterCommand("sFubenTime", typeof(FuBenCommand));
			RegisterCommand("sFubenAddTimes", typeof(FuBenCommand));
			RegisterCommand("sBuyFubenTime", typeof(FuBenCommand));
			RegisterCommand("sBuyFubenStrength", typeof(FuBenCommand));
			RegisterCommand("sDramaFubenStart", typeof(FuBenCommand));
			RegisterCommand("sDramaFubenStep", typeof(FuBenCommand));
			RegisterCommand("sFubenReveiveInfo", typeof(FuBenCommand));
			RegisterCommand("sFubenBuyUse", typeof(FuBenCommand));
			// 组队副本
			RegisterCommand("sFubenTeamInfo", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenTeamInfo2", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenSwitch", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenInto", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenPrepare", typeof(FuBenTeamCommand));
			RegisterCommand("sExitTeam", typeof(FuBenTeamCommand));
			RegisterCommand("sTeamerCloseWindow", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenDissolve", typeof(FuBenTeamCommand));
			RegisterCommand("sTeamOut", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenRecruitAll", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenTeamFriend", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenInviteToTeam", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenApplyToTeam", typeof(FuBenTeamCommand));
			RegisterCommand("sRecruitNewbie", typeof(FuBenTeamCommand));
			RegisterCommand("sFubenRecruit", typeof(FuBenTeamCommand));
			RegisterCommand("sInviteToTeam", typeof(FuBenTeamCommand));
			RegisterCommand("sApplyToTeam", typeof(FuBenTeamCommand));
			// 镇魔塔
			RegisterCommand("sGetWindowInfo", typeof(MagicTowerCommand));
			RegisterCommand("sFuBenTeam", typeof(MagicTowerCommand));
			// BOSS
			RegisterCommand("sBossInfo", typeof(BossCommand));
			RegisterCommand("sEnterScene", typeof(BossCommand));
			// 藏宝图
			RegisterCommand("sFinishTreasureMap", typeof(TreasureMapCommand));
			// 邮件
			RegisterCommand("sMailList", typeof(MailCommand));
			RegisterCommand("sMailDetailInfo", typeof(MailCommand));
			RegisterCommand("sSubmitAttachment", typeof(MailCommand));
			RegisterCommand("sSubmitAllAttachment", typeof(MailCommand));
			RegisterCommand("sDeleteMail", typeof(MailCommand));
			RegisterCommand("sSendMail", typeof(MailCommand));
			// 阵营商车
			RegisterCommand("s_FEChooseCar", typeof(FECarCommand));
			RegisterCommand("s_FECarInfo", typeof(FECarCommand));
			RegisterCommand("s_FECarPositionInfo", typeof(FECarCommand));
			RegisterCommand("s_FECarPosition", typeof(FECarCommand));
			RegisterCommand("s_FERankInfo", typeof(FERankCommand));
			// 仙盟守护
			RegisterCommand("sFactionProtectWinInfo", typeof(FactionProtectCommand));
			RegisterCommand("sOpenFactionProtect", typeof(FactionProtectCommand));
			RegisterCommand("sEnterFactionProtect", typeof(FactionProtectCommand));
			RegisterCommand("sFactionProtectRank", typeof(FactionProtectCommand));
			// 天地宝库
			RegisterCommand("sOpenFactionFightingWindow", typeof(FactionFightingCommand));
			RegisterCommand("sCloseFactionFightingWindow", typeof(FactionFightingCommand));
			RegisterCommand("sRegisterFactionFighting", typeof(FactionFightingCommand));
			RegisterCommand("sGetFactionFightingPlayerList", typeof(FactionFightingCommand));
			RegisterCommand("sGetFactionFightingAward", typeof(FactionFightingCommand));
			RegisterCommand("sGetFactionFightingState", typeof(FactionFightingCommand));
			// 个人运镖
			RegisterCommand("s_OpenCarChooseWin", typeof(DeliveryCommand));
			RegisterCommand("s_StartDelivery", typeof(DeliveryCommand));
			// 设置:公告、挂机
			RegisterCommand("sGetAnnouncement", typeof(SettingCommand));
			RegisterCommand("S_GET_ANNOUNCE_REWARD", typeof(SettingCommand));
			RegisterCommand("sHookingData", typeof(SettingCommand));
			// 排行榜
			RegisterCommand("sGetRankList", typeof(RankingCommand));
			RegisterCommand("sSetRankingModel", typeof(RankingCommand));
			// 好友
			RegisterCommand("sGoodFriendInfo", typeof(FriendCommand));
			RegisterCommand("sBlackInfo", typeof(FriendCommand));
			RegisterCommand("sFoesInfo", typeof(FriendCommand));
			RegisterCommand("sFriendPushInfo", typeof(FriendCommand));
			RegisterCommand("sNearInfo", typeof(FriendCommand));
			RegisterCommand("sFindFriend", typeof(FriendCommand));
			RegisterCommand("sAddFriendToList", typeof(FriendCommand));
			RegisterCommand("sDelFriend", typeof(FriendCommand));
			RegisterCommand("sDelBlack", typeof(FriendCommand));
			RegisterCommand("sGoToFoe", typeof(FriendCommand));
			RegisterCommand("sSendPower", typeof(FriendCommand));
			RegisterCommand("sGetAuto", typeof(FriendCommand));
			RegisterCommand("sSendAuto", typeof(FriendCommand));
			RegisterCommand("sClickMainFriendItem", typeof(FriendCommand));
			// 交易
			RegisterCommand("sRequestTrade", typeof(TradeCommand));
			RegisterCommand("sRespondTradeRequest", typeof(TradeCommand));
			RegisterCommand("sPutInTrade", typeof(TradeCommand));
			RegisterCommand("sTakeOutTrade", typeof(TradeCommand));
			RegisterCommand("sLockTrade", typeof(TradeCommand));
			RegisterCommand("sApplyTrade", typeof(TradeCommand));
			RegisterCommand("sCancelTrade", typeof(TradeCommand));
			// 主界面提示图标
			RegisterCommand("sShowIcon", typeof(IconCommand));
			RegisterCommand("sRemoveIcon", typeof(IconCommand));
			// 客服
			RegisterCommand("sOpenFeedBack", typeof(FeedBackCommand));
			RegisterCommand("sSubmitFb", typeof(FeedBackCommand));
			RegisterCommand("sOpenReply", typeof(FeedBackCommand));
			RegisterCommand("sReadReply", typeof(FeedBackCommand));
			RegisterCommand("sAssess", typeof(FeedBackCommand));
			// 仙羽
			RegisterCommand("S_GetWingInfo", typeof(WingCommand));
			RegisterCommand("S_LvlUpWing", typeof(WingCommand));
			RegisterCommand("S_ChangeWing", typeof(WingCommand));
			// 聊天
			RegisterCommand("chatOpenPrivtae", typeof(ChatCommand));
			RegisterCommand("chatOpenClose", typeof(ChatCommand));
			RegisterCommand("sBuyHorn", typeof(ChatCommand));
		}
	}
}
