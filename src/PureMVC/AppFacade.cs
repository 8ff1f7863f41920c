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
			RegisterProxy(new MallProxy());
			RegisterProxy(new FactionShopProxy());
			RegisterProxy(new ActivityProxy());
			RegisterProxy(new ServingActivityProxy());
			RegisterProxy(new FriendProxy());
			RegisterProxy(new TradeProxy());
			RegisterProxy(new FeedBackProxy());
		}

		// 命令：通知名 -> 命令，一行一个，按模块分组
		private void registerCommands()
		{
			// 装备洗练
			RegisterCommand("sEquipWash", typeof(EquipWashCommand));
			RegisterCommand("sEquipWashSave", typeof(EquipWashCommand));
			RegisterCommand("sEquipWashInfo", typeof(EquipWashCommand));
			// 商城
			RegisterCommand("sGetMallInfo", typeof(MallCommand));
			RegisterCommand("sMallBuy", typeof(MallCommand));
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
		}
	}
}
