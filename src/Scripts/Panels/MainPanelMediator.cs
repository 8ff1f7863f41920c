/*
 * Applies main screen notifications to the wrapped MainPanel, or to panels reached through static
 * instances. These cover the experience bar and level-up, target head and fighting info, top-right
 * activity, menu and mail tips, the instance exit button, and removal of the escort and instance
 * info panels. Bodies are cast to the type each case expects, so a wrong body type throws or
 * becomes null.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 主界面的中介:底部图标栏的打开收起(它打开时左下的摇杆等让开)、选中目标的头像、仙盟战的对战信息,
/// 右上的活动图标(七天登录、幸运转盘、爱心礼包、基金的提示、奖励面板里的等级奖励,首充领过换成基金),
/// 经验条与升级、左上自己的头像
/// 打开窗口时主界面让开;活动列表与状态推送的活动图标,新邮件的提示,副本的退出按钮,商车结束时去掉护送面板
/// </summary>
public class MainPanelMediator : Mediator
{
	/// <summary>
	/// new hides the inherited NAME member; MainPanel.OnDestroy removes the mediator by this name.
	/// </summary>
	public new const string NAME = "MainPanelMediator";

	public MainPanelMediator(MainPanel view) : base(NAME, view)
	{
	}

	public MainPanel getView()
	{
		return ViewComponent as MainPanel;
	}

	public override IList<string> ListNotificationInterests()
	{
		return new List<string> { "showExpPanel", "hideExpPanel", "hideOrShowBottom", "showNpcHead", "hideNpcHead", "showFightingInfoPanel", "hideFightingInfoPanel", "onUpdateFighterData", "updateLoginGift", "rShowLotteryIcon", "aShowLoveGiftIcon", "L_FundShowIconEffect", "OpenLvAwardIcon", "rGetChargeAward", "updateExp", "refreshRoleData", "hideAllMainPanel", "hideTopMenu", "fubenButton", "EndingDelivery", "ExitFubenTw", "haveNewMail", "rGetActivityListInfo", "rRefreshActivityList" };
	}

	public override void HandleNotification(INotification notification)
	{
		MainPanel view = getView();
		switch (notification.Name)
		{
			case "showExpPanel":
				ExpPanel.getInstance().callShow((int)notification.Body);
				break;
			case "hideExpPanel":
				ExpPanel.getInstance().hide();
				break;
			case "hideOrShowBottom":
				// Only the bottom-left anchor is toggled, together with the icon panel, ping tips
				// and joystick placed under it.
				MainPanel.bottomLeft.SetActive((bool)notification.Body);
				break;
			case "showNpcHead":
				view.npcPanel.refreshData(notification.Body as ThingData);
				view.npcPanel.setVisible(true);
				break;
			case "hideNpcHead":
				view.npcPanel.setVisible(false);
				break;
			case "showFightingInfoPanel":
				view.fightingInfoPanel.setVisible(true);
				view.fightingInfoPanel.setData();
				break;
			case "hideFightingInfoPanel":
				view.fightingInfoPanel.setVisible(false);
				break;
			case "onUpdateFighterData":
				view.fightingInfoPanel.updateData();
				break;
			case "updateLoginGift":
				view.topRightP.updateLoginGift(notification.Body);
				break;
			case "rShowLotteryIcon":
				view.topRightP.UpdateLotteryIcon(notification.Body);
				break;
			case "aShowLoveGiftIcon":
				view.topRightP.showLoveGiftIcon((bool)notification.Body);
				break;
			case "L_FundShowIconEffect":
				view.topRightP.showFundTips((bool)notification.Body);
				break;
			case "rGetChargeAward":
				// The body is ignored; the charge icon is always updated with 0.
				view.topRightP.UpdateChargeIcon(0);
				break;
			case "OpenLvAwardIcon":
				view.topRightP.refreshAwardPanel();
				// A positive body turns the level award tip on; zero or less turns it off.
				if (AwardPanel.instance != null && AwardPanel.instance.GetIconByName("LevelAward") != null)
					AwardPanel.instance.GetIconByName("LevelAward").ShowTips((int)notification.Body > 0);
				break;
			case "updateExp":
				ExpProgress.getInstance().updateData();
				// The body is compared with the current level and passed on as oldLvl, so lvlUp
				// runs only after a real level gain.
				if (PlayerData.getInstance().data.lvl > (int)notification.Body)
					view.lvlUp((int)notification.Body);
				break;
			case "refreshRoleData":
				view.playerPanel.refreshData(PlayerData.getInstance().data);
				break;
			case "hideAllMainPanel":
				// Any value other than HideMainPanelType.TYPE_SHOW hides the main screen parts.
				view.showEverything((int)notification.Body == HideMainPanelType.TYPE_SHOW);
				break;
			case "hideTopMenu":
				view.topRightP.showMenu((bool)notification.Body);
				break;
			case "fubenButton":
				view.topRightP.fubenExitState(notification.Body as FubenTypeVo);
				TaskAndTeamPanel.instance.switchToFuben(notification.Body as FubenTypeVo);
				break;
			case "EndingDelivery":
				FactionExpressTipPanel tip = UnityEngine.Object.FindObjectOfType<FactionExpressTipPanel>();
				if (tip != null)
					tip.DestroySubviews();
				break;
			case "ExitFubenTw":
				if (TowardsWelkinInfoPanel.instance != null)
					UnityEngine.Object.Destroy(TowardsWelkinInfoPanel.instance.gameObject);
				break;
			case "haveNewMail":
				// The mail tip is shown only while the mail window is not open.
				if (MailWindow.instance == null)
					view.topRightP.CustInlayBtnShowTips("mail", true);
				break;
			case "rGetActivityListInfo":
			// Both activity notifications share one handler and pass their body to the same icon
			// update.
			case "rRefreshActivityList":
				view.topRightP.updateActitvityIcon(notification.Body);
				break;
		}
	}
}
