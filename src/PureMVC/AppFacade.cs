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
			RegisterProxy(new TaskProxy());
			RegisterProxy(new DailyTaskProxy());
			RegisterProxy(new HunterProxy());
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
		}
	}
}
