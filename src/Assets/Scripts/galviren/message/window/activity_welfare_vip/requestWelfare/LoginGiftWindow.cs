/*
 * Seven-day login reward window. OnStart sizes it, builds backgrounds, titles, recharge and VIP
 * shortcut buttons and a DragList of LoginGiftListCell rows, then registers LoginGiftMediator. The
 * list is filled from LoginGiftDataCenter.giftList in groups of five. TookGift marks a day as
 * drawn, and AutoLocation springs the list so the first claimable row is in view, also a few
 * frames after each drag completes. destroy releases the window's resources and sends
 * "sIsHaveLoginGift" afterwards if any gift was taken.
 */
using System.Collections.Generic;

using PureMVC.Interfaces;
using Proto;

using UnityEngine;

namespace AssemblyCSharp
{
    public class LoginGiftWindow : Window
    {
        private CustomInlayButton closeBtn;
        /// <summary>
        /// Kept so it can be registered; destroy removes it by the name "LoginGiftMediator".
        /// </summary>
        private LoginGiftMediator mediator;

        private SimpleBg imgBG;
        private SimpleBg winTitleBg;
        private SimpleBg winTitle;

        private DragList dragList;
        /// <summary>
        /// Set by TookGift and read in destroy to decide whether to send "sIsHaveLoginGift".
        /// </summary>
        private bool isChanged = false;

        public int x;
        public int y;

        protected override void OnStart()
        {
            setSize(1038, 598);
            // InitUI already fills the list from LoginGiftDataCenter, so rows show before the
            // mediator is registered.
            InitUI();
            mediator = new LoginGiftMediator(this);
            AppFacade.getInstance().RegisterMediator(mediator);
			
			// Shifts all content 37 units down after it has been built.
			content.transform.localPosition = new Vector3 (0, -37);
			er.gameObject.SetActive(false);
        }

        //初始化界面显示
        private void InitUI()
        {
            // The base close button is hidden and replaced by closeBtn.
            btnClose.gameObject.SetActive(false);
            closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closebtn_up", "closebtn_press", "", 
                1035, -85, onClose, "MyUISettings");
            closeBtn.setDepth(10);

            //创建背景底板
            winTitleBg = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("others/winTitleBg.png"), 503, -320, 0, 0);
            winTitleBg.depth = -1;

     
	        UILabel lable = UICreate.createColorLabel(gameObject, "七天登录", 455, -35, 200, 30, 20);
			lable.fontSize = 24;
			lable.effectStyle = UILabel.Effect.Outline;
			lable.effectColor = new Color32((byte)70,(byte)8,(byte)0,(byte)255);
			lable.applyGradient = true;
			lable.gradientBottom = new Color32((byte)255,(byte)220,(byte)110,(byte)255);
			lable.gradientTop = Color.white;
		
            imgBG = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("others/7dayBg.png"), 503, -150, 0, 0);
            imgBG.depth = 1;

            //创建背景
            UISprite sprite = UICreate.createUISprite (content, "defaultBaseboard6", 499, -330);
			sprite.SetDimensions (941, 325);
			sprite.depth = 1;

            //小标题条
			sprite = UICreate.createUISprite (content, "titleBg10", 499, -195);
			sprite.SetDimensions (900, 33);
			sprite.depth = 2;
			
            //列表左侧条目提示
			UILabel labVip = UICreate.createLabel (content, LanUtil.getValue("101185"), 81, -195, 100, 30, 20);
			labVip.effectStyle = global::UILabel.Effect.None;
			labVip.depth = 3;
            LanUtil.ChangeToLabel(labVip, content);
			
			//加个前往充值
            Button btn = UICreate.createButton(gameObject, LanUtil.getValue("101913"), 345, -565, 155, 55, 22);
            btn.styleName = "Button_select_y";
			btn.setDepth(1);
            btn.effectStyle(UILabel.Effect.None, Color.white);
            btn.onClick = go => {
                // With charging closed, an alert is shown instead, and no click sound is played.
                if (MainWinUtil.isOpenCharge) {
                    AudioUtil.playClickBtnSound();
                    AppFacade.getInstance().SendNotification("menuOpen", 
                        new ModuleParam("PayWindow", 0, 0, null));
                } else
                    OperateAlert.getInstance().show(LanUtil.getValue(102219));
                };
			//加个前往vip
			btn = UICreate.createButton(gameObject, LanUtil.getValue("105724"), 650, -565, 155, 55, 22);
			btn.styleName = "Button_select_y";
			btn.effectStyle(UILabel.Effect.None, Color.white);
			btn.setDepth(1);
			btn.onClick = go => {
                AudioUtil.playClickBtnSound();
			    AppFacade.getInstance().SendNotification("menuOpen", 
                        new ModuleParam("vip", 0, 0, null));
			};

            dragList = new DragList(content, new Vector4(450, -93, 900, 265), DragList.Horizontal, "dragList");
            // AutoLocation's spring target steps by 90 per row index, the same value as the first
            // argument here.
            dragList.setCell<LoginGiftListCell>(90, w - 80, 1, 7, w / 2, 0);
            dragList.setLocation(65, -260, 0);
            dragList.isHorizontalPage = false;
            dragList.setBarVisible(false);
            dragList.depth = getParentDepth() + 1;
            
			// Each finished drag schedules AutoLocation through CheckLocation.
			dragList.onComplete = CheckLocation;
			//自动吸附
			dragList.autoShowAndHideEffect(80, 80); //标题 + 选项高度
            //初始化排序
            setListData();
        }

        private void CheckLocation(GameObject go)
        {
            // Runs AutoLocation through the "default" frame timer rather than immediately.
            FrameTimerManager.getInstance("default").add(3, 1, AutoLocation);
        }

        public override void destroy()
        {
            // Each resource is null-checked and cleared, so a repeated destroy skips anything
            // already released.
            if (imgBG != null)
            {
                imgBG.Unload();
                Destroy(imgBG.gameObject);
                imgBG = null;
            }
            if (winTitleBg != null)
            {
                winTitleBg.Unload();
                Destroy(winTitleBg.gameObject);
                winTitleBg = null;
            }
            if (winTitle != null)
            {
                winTitle.Unload();
                Destroy(winTitle.gameObject);
                winTitle = null;
            }

            if (dragList != null)
            {
                dragList.dispose();
                dragList = null;
            }
            
            if (closeBtn != null)
            {
                closeBtn.dispose();
                closeBtn = null;
            }
			AppFacade.getInstance().RemoveMediator("LoginGiftMediator");
            // The two atlases are released by path as well, beyond the objects destroyed above.
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("7day", "uiatlas"));
            LoadManager.getInstance().removeResource(UrlManager.ModelPath("shizhuang", "uiatlas"));
            base.destroy();
            // isChanged is a field, so it is still readable after base.destroy.
            if (isChanged)
                AppFacade.getInstance().SendNotification("sIsHaveLoginGift");
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        public void setListData()
        {
            List<object> list = new List<object>();
            // Integer division: 35 items give 7 rows for days 1 to 7, while 37 items still give 7
            // rows and the last 2 are not shown.
            int pageCount = (int)(LoginGiftDataCenter.giftList.Count / 5);
            for (int i = 0; i < pageCount; i++)
            {
                TipsItem[] datas = new TipsItem[5];
                for (int j = 0; j < 5; j++)
                {
                    // Slot j of day i + 1 comes from index i * 5 + j, so day 3, slot 2 is index
                    // 12.
                    datas[j] = LoginGiftDataCenter.giftList[i * 5 + j];
                }
                list.Add(new LoginGiftListVO(i + 1, datas));
            }
            dragList.setListData(list);
        }

        public void TookGift(int day)
        {
            isChanged = true;

            // Assumes cellList holds rows in day order, so day N is index N - 1; the as-cast gives
            // null for any other cell type.
            LoginGiftListCell cell = dragList.getTileList.cellList[day - 1] as LoginGiftListCell;
            if (cell != null)
            {
                // drawDays grows only when the cell exists, so the data center and the row stay in
                // step.
                LoginGiftDataCenter.drawDays.Add(day);
                cell.Took();
            }
            else
                DebugManager.Log("TookGift : cell is null!");

            AutoLocation();
        }

        private void AutoLocation()
        {
            // When drawVips already holds as many entries as loginDays, no scrolling is done.
            if (LoginGiftDataCenter.drawVips.Count == LoginGiftDataCenter.loginDays)
                return;

            for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
            {
                LoginGiftListCell cell = dragList.getTileList.cellList[i] as LoginGiftListCell;
                if (cell != null && cell.CanGet())
                {
                    // The first row being claimable needs no scroll.
                    if (i == 0)
                        return;
                    // Rows past index 4 clamp to offset 359. Earlier rows use i * 90, so index 3
                    // springs to 270.
                    if (i > 4)
                        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1, 359, 0), 15);
                    else
                        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1, i * 90, 0), 15);
                    return;
                }
            }
        }
    }
}
