/*
 * Shows a timed sale shop window with a paged drag list of sale cells, a countdown, the player's
 * gold and a recharge button. OnStart registers a PanicBuyingMediator bound to this window and
 * then builds the UI. Building the UI sends "sPanicInfo" and starts a once-per-second refresh.
 * setData fills or updates the cells from a Proto50101301 message, and the first fill also creates
 * one page tab per three items. Swipes and SetPage move a shared pageIndex, which ResetPagePrb
 * shows on the tabs, and destroy releases the atlas, mediator and title background.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class PanicBuyingWindow : Window
{
    private UILabel lblLeft;                            //--> 抢购剩余时间
    private UILabel lblScore;                           //--> 玩家元宝数量
    private DragList draglist;
    private List<GameObject> pageList;

    private SimpleBg winTitleBg;
    private PanicBuyingMediator mediator;

    /// <summary>
    /// Number of page tabs, set on the first setData as the item count divided by three and rounded
    /// up.
    /// </summary>
    private int pageCount;
    /// <summary>
    /// Current page, kept within 0..pageCount-1 by SetPage and read by ResetPagePrb to light the
    /// matching tab.
    /// </summary>
    private int pageIndex;
    /// <summary>
    /// Seconds of sale left, taken from the message and counted down by refresh.
    /// </summary>
    private int leftTime;
    /// <summary>
    /// Gold value last shown; it starts at 0, so refresh rewrites the label on its first tick
    /// unless gold is 0.
    /// </summary>
    private int lastMoney;
    private Button rechargeButton;                      //--> 充值按钮

    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void OnStart()
    {
        this.setSize(1038, 598);
        // The mediator is registered before initUI runs, so it is in place when initUI sends
        // "sPanicInfo".
        mediator = new PanicBuyingMediator("PanicBuyingMediator", this);
        AppFacade.getInstance().RegisterMediator(mediator);
        this.initUI();
        this.er.gameObject.SetActive(false);
    }

    private void initUI()
    {
        // The built-in close button is hidden and replaced by a custom one wired to OnCloseClick,
        // which calls destroy.
        this.btnClose.gameObject.SetActive(false); //屏蔽close按钮
        CustomInlayButton btn = UICreate.createCustomInlayButton(content, "closeBtn", "closebtn_up", "closebtn_press", "", 1039, -80,
                                                                 OnCloseClick, "MyUISettings");
        btn.setDepth(10);
        winTitleBg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("others/winTitleBg.png"), 503, - 320);
        winTitleBg.depth = -1;

        UIAtlasSimpleBg tiltle = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("panicBuying", "title", "uiatlas"), 504, 17, 109, 30);
        tiltle.depth = 1;
        lblLeft = UICreate.createBlackLabel(content, "", 44, -85, 200, 50, 20);
        lblLeft.color = new Color(1f, 166f / 255f, 38f / 255f);
        lblScore = UICreate.createBlackLabel(content, "", 915, -85, 200, 50, 20);
        lblScore.pivot = UIWidget.Pivot.Right;
        lblScore.color = new Color(1f, 166f / 255f, 38f / 255f);

        UICreate.createUISprite(content, "money_3", 940f, -83f);

        UICreate.createBlackLabel(content, LanUtil.getValue("101921"), 56, -522, 200, 50, 22).color = Color.white;

        rechargeButton = UICreate.createButton(content, LanUtil.getValue(110360), 880, -512, 155, 55, 22);
        rechargeButton.styleName = "Button_yellow";
        rechargeButton.onClick = OnRechargeButtonClick;
        rechargeButton.name = "RechargeButton";
        rechargeButton.setDepth(NGUITools.CalculateNextDepth(this.gameObject));
        pageList = new List<GameObject>();

        draglist = new DragList(this.content, new Vector4(300f, 0f, 900f, 370f), DragList.Vertical, "dragList");

        draglist.setCell<PanicBuyingCell>(356, 306, 1, 1, 0f);
        draglist.setLocation(200, -288);

        draglist.setBarVisible(false);
        draglist.uiDPanel.onDragFinished = DragFinish;
        draglist.depth = PopupUtil.getNewDepth();
        // This request is sent only after the drag list exists, since setData writes into it.
        AppFacade.getInstance().SendNotification("sPanicInfo");

        // Calls refresh once per second, starting after a one-second delay.
        this.InvokeRepeating("refresh", 1.0f, 1.0f);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="msg">Message.</param>
    public void setData(Proto.Proto50101301 msg)
    {
        this.leftTime = msg.left_activity_tick;
        this.lblScore.text = LanUtil.getValue("101922") + PlayerData.getInstance().data.moneyData.gold;
        // A non-empty list means the cells already exist, so items are updated in place by index;
        // this relies on cellList having an entry for every shop item.
        if (this.draglist.getTileList.items.Count != 0)
        {
            for (int i = 0; i < msg.shop_list.Count; i++)
            {
                this.draglist.getTileList.cellList[i].setValue(msg.shop_list[i]);
            }
        }
        else
        {
            List<object> templist = new List<object>();
            for (int i = 0; i < msg.shop_list.Count; i++) templist.Add(msg.shop_list[i]);
            this.draglist.setListData(templist);
            // Three items per page, rounded up: 7 items give (7 + 2) / 3 = 3 pages, and 6 give 2.
            pageCount = (msg.shop_list.Count + 2) / 3;
            // Tabs and their highlight are built only on this first fill.
            this.CreatePage();
            this.ResetPagePrb();
        }
    }

    void refresh()
    {
        // The count drops before the check, so once it goes below zero the labels stop updating
        // and keep their last text.
        this.leftTime--;
        if (leftTime < 0) return;
        // The gold label is rewritten only when gold differs from the value last shown.
        if (this.lastMoney != PlayerData.getInstance().data.moneyData.gold)
        {
            this.lastMoney = PlayerData.getInstance().data.moneyData.gold;
            this.lblScore.text = LanUtil.getValue("101922") + this.lastMoney;
            this.draglist.uiDPanel.restrictWithinPanel = false;
        }
        this.lblLeft.text = LanUtil.getValue("101924") + TimeTransform.getInstance().transSeconds1(this.leftTime, true);
    }

    /// <summary>
    /// dragList 拖动完成
    /// </summary>
    private void DragFinish()
    {
        //--> 滚过25上一页 <--
        if (UICamera.currentTouch != null && (UICamera.currentTouch.totalDelta.x >= 25f || UICamera.currentTouch.totalDelta.x <= -25f))
        {
            // A drag of 25 or more to the right gives sign +1 and moves back one page, and 25 or
            // more to the left moves forward. Shorter drags leave pageIndex unchanged, and
            // ResetPagePrb still runs.
            pageIndex -= (int)Mathf.Sign(UICamera.currentTouch.totalDelta.x);
            this.SetPage(pageIndex);
        }
        this.ResetPagePrb();
    }

    /// <summary>
    /// 生成页签
    /// </summary>
    private void CreatePage()
    {
        GameObject pages = UICreate.createGameObject(this.content, 483, -386, 0);
        pages.name = "pages";
        UIGrid pageGrid = pages.AddComponent<UIGrid>();
        pageGrid.cellWidth = 30;
        pageGrid.cellHeight = 30;
        pageGrid.pivot = UIWidget.Pivot.Center;
        string pageName = "itemPage";
        GameObject go;
        for (int i = 0; i < pageCount; i++)
        {
            go = PrefabsUtil.getMailPagePrefab();
            go.transform.parent = pages.transform;
            // x depends on how many tabs exist so far: the first tab sits at 215 + 35 = 250, the
            // second at 285.
            go.transform.localPosition = new Vector3(215 + (pageList.Count + 1) * 35, -435, 0);
            go.transform.localScale = Vector3.one;
            go.name = LanUtil.StringProfile(new string[] { pageName, i.ToString() });
            pageList.Add(go);
        }
    }

    /// <summary>
    /// 设置当前页面下标
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetPage(int index, bool setPagePrb = false)
    {
        // Clamps to the valid range: with pageCount 3, index 5 becomes 2 and index -1 becomes 0.
        if (! (index > 0)) index = 0;
        if (! (index < pageCount - 1)) index = pageCount - 1;
        // Springs the panel 910 units per page, so page 2 targets x = -1820.
        SpringPanel.Begin(draglist.uiPanel.gameObject, new Vector3(- index * 910, 0, 0), 10);
        this.pageIndex = index;
        if (setPagePrb) this.ResetPagePrb();
    }

    /// <summary>
    /// 页签相关
    /// </summary>
    private void ResetPagePrb()
    {
        MailPagePrb pagePrb;
        // Reads pageList by index, so CreatePage must have built the tabs before this runs.
        for (int i = 0; i < this.pageCount; i++)
        {
            pagePrb = pageList[i].GetComponent<MailPagePrb>();
            if (i == this.pageIndex)
            {
                pagePrb.setChoose(true);
            }
            else
                pagePrb.setChoose(false);
        }
    }

    /// <summary>
    /// 充值按钮按下
    /// </summary>
    /// <param name="sender">Sender.</param>
    public void OnRechargeButtonClick(GameObject sender)
    {
        AudioUtil.playClickBtnSound();
        // When charging is open, this asks for PayWindow and sends "DRLCloseWindow"; otherwise it
        // only shows an alert text.
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0, null));
            AppFacade.getInstance().SendNotification("DRLCloseWindow");
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105709"));
        }

    }

    public override void destroy()
    {
        // Frees the panic buying atlas and unregisters the mediator before the base window is torn
        // down.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("panicBuying", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("PanicBuyingMediator");
        if (this.winTitleBg != null)
        {
            this.winTitleBg.Unload();
            GameObject.Destroy(this.winTitleBg.gameObject);
            this.winTitleBg = null;
        }
        base.destroy();
    }

    private void OnCloseClick(GameObject go)
    {
        // The custom close button runs the full destroy path.
        this.destroy();
    }
}
