/*
 * Builds and runs the treasure-draw window. OnStart loads the draw configuration, builds the
 * widgets in initUI, registers a TreasureMediator for this window and then runs the newbie-guide
 * step. initUI ends by sending three notifications; costs and bonus copper come back into setData
 * from a Proto51400902, and the draw history comes back into setRecord. The three draw buttons
 * share onDrawClick, which picks the request from the clicked object's name and refreshes the key
 * and gold counts shortly after. Static fields (freeDraw, msg, newMark, centerFrameEffect) outlive
 * a single instance, and destroy undoes the setup by cleaning atlas images, unloading atlases,
 * removing the mediator and reporting the close.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Proto;
using AssemblyCSharp;

public class TreasureWindow : Window
{
    private const int LUCK_MAX = 1000;

    /// <summary>
    /// When true, the next click on the single-draw button sends sFreeDraw instead of sDrawOnce and
    /// resets this flag, so one free draw is used per time the flag is set.
    /// </summary>
    public static bool freeDraw = false;

    private int t;
    /// <summary>
    /// Collects the atlas images made in initEquips (grid frames and center icons); destroy appends
    /// the other atlas images and calls Clean on every non-null entry.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();

    private UILabel lblRecord;
    private UILabel lblCostOnce;
    private UILabel lblCostTenTimes;
    private UILabel lblCostFiftyTimes;
    private UILabel lblTips;

    private UILabel lblBtnOnce;
    private UILabel lblBtnTenTimes;
    private UILabel lblBtnFiftyTimes;
    private UILabel lblOwnGold;
    private UILabel lblOwnKey;
    private UILabel lblSendCopper1;
    private UILabel lblSendCopper10;
    private UILabel lblSendCopper50;

    private CustomInlayButton btnDrawOnce;
    private CustomInlayButton btnDrawTenTimes;
    private CustomInlayButton btnDrawFiftyTimes;
    private CustomInlayButton closeBtn;

    private UISprite moneyIcon;
    private UISprite rightMoneyIcon;
    private UISprite stockIcon;
    private UIAtlasSimpleBg preview;
    private UIAtlasSimpleBg tempWareh;
    private UISprite cutoffline;
    private UIAtlasSimpleBg key;
    private static UIAtlasSimpleBg newMark;
    private UIAtlasSimpleBg chest;
    private UISprite moneyBg1;
    private UISprite moneyBg2;

    private groupSprite chestRecordBg;
    private UIAtlasSimpleBg chestRecord;

    private Dictionary<string, object> config;

    /// <summary>
    /// Local positions for up to twelve edge items: five across the top row (y -94), one at each
    /// end of the middle row (y -214) and five across the bottom row (y -330), with x stepping by
    /// 121 from 389 to 873, which leaves the middle free for the center items.
    /// </summary>
    int[,] posArr = { {389, -94}, {510, -94}, {631, -94}, {752, -94}, {873, -94}, {389, -214}, {873, -214}, {389, -330}, {510, -330}, {631, -330}, {752, -330}, {873, -330} };

    /// <summary>
    /// Static, so code outside this instance can reach the effect that initUI creates on the chest;
    /// each window that builds its UI replaces it.
    /// </summary>
    public static UIEffect centerFrameEffect;

    /// <summary>
    /// Holds the last panel message passed to setData and, being static, keeps it after this window
    /// is destroyed.
    /// </summary>
    public static Proto51400902 msg;

    /// <summary>
    /// Order matters here: config must be loaded before initUI because initEquips reads its item
    /// lists from it, and CheckNewbie runs after initUI because it points the guide at btnDrawOnce
    /// and tempWareh.
    /// </summary>
    protected override void OnStart()
    {
        config = TreasureUtil.getConfig();
        initUI();
        AppFacade.getInstance().RegisterMediator(new TreasureMediator(this));
        CheckNewbie();
        moduleName = null;//Treasure完整功能屏蔽,直至需要再次开放
    }

    protected override void OnLaterStart()
    {
        base.OnLaterStart();
    }

    /// <summary>
    /// Post-increments the shared guide step, so each call handles one step and advances the
    /// counter. Step 0 highlights the single-draw button and registers this method as the guide
    /// callback, so a later call reaches step 1 and highlights the temporary warehouse. Other steps
    /// do nothing, and when no guide is running the step is left unchanged.
    /// </summary>
    private void CheckNewbie()
    {
        if (NewBieUtil.IsGuiding())
        {
            switch (NewBieUtil.curGuideStep++)
            {
                case 0:
                    NewBieUtil.ShowGuiding(btnDrawOnce, null, 1, 0.1f);
                    NewBieUtil.callBack = this.CheckNewbie;
                    break;
                case 1:
                    NewBieUtil.ShowGuiding(tempWareh, null, 1, 0.01f);
                    break;
                default:
                    break;
            }
        }
    }

    private void initUI()
    {
        setSize(1038, 598);

        //柜子钥匙
        key = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("treasure", "mini_key", "uiatlas"), 638, -511, 1, 1);
        key.depth = 1;

        //宝箱历史记录
        lblRecord = UICreate.createLabel(content, "", 58, -126, 100, 30, 20);
        lblRecord.name = "lblRecord";
        lblRecord.pivot = UIWidget.Pivot.TopLeft;
        lblRecord.overflowMethod = UILabel.Overflow.ClampContent;
        lblRecord.spacingY = 5;
        lblRecord.SetDimensions(231, 277);
        lblRecord.effectStyle = UILabel.Effect.None;
        lblRecord.depth = 1;
        lblRecord.fontSize = 18;
        // Gives the record label a collider so chatLinkEvent can receive clicks. Because the pivot
        // is top-left, the label extends right and down from its origin, so the box centre sits at
        // half the width and minus half the height, for example (115.5, -138.5) for 231 by 277.
        BoxCollider tcollider = lblRecord.gameObject.AddComponent<BoxCollider>();
        tcollider.size = new Vector3(lblRecord.width, lblRecord.height);
        tcollider.center = new Vector3(lblRecord.width / 2f, lblRecord.height / -2f, 0);
        lblRecord.gameObject.AddComponent<chatLinkEvent>().parent = lblRecord.gameObject;

        lblTips = UICreate.createLabel(content, LanUtil.getValue(110054), 334, -514, 100, 30, 20);
        lblTips.name = "lblTips";
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.color = Color.red;
        lblTips.depth = 2;

        // All three draw buttons go to onDrawClick, which tells them apart only by the name set on
        // each, so these names must match its switch cases.
        btnDrawOnce = UICreate.createCustomInlayButton(content, "chargeBtn", "btn_board", "btn_board", "btn_board", 414, -444, onDrawClick, "treasure", false);
        btnDrawOnce.setSize(153, 72);
        btnDrawOnce.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawOnce.name = "btnDrawOnce";
        btnDrawOnce.setDepth(1);
        btnDrawOnce.onClick = onDrawClick;
        lblBtnOnce = UICreate.createLabel(btnDrawOnce.gameObject, LanUtil.getValue(110414), -64, 11, 100, 30, 20);
        lblBtnOnce.effectStyle = UILabel.Effect.None;
        lblBtnOnce.depth = 2;
        btnDrawTenTimes = UICreate.createCustomInlayButton(content, "chargeBtn", "btn_board", "btn_board", "btn_board", 629, -444, onDrawClick, "treasure", false);
        btnDrawTenTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawTenTimes.setSize(153, 72);
        btnDrawTenTimes.name = "btnDrawTenTimes";
        btnDrawTenTimes.setDepth(1);
        lblBtnTenTimes = UICreate.createLabel(btnDrawTenTimes.gameObject, LanUtil.getValue(110415), -64, 11, 100, 30, 20);
        lblBtnTenTimes.effectStyle = UILabel.Effect.None;
        lblBtnTenTimes.depth = 3;
        btnDrawFiftyTimes = UICreate.createCustomInlayButton(content, "chargeBtn", "btn_board", "btn_board", "btn_board", 848, -444, onDrawClick, "treasure", false);
        btnDrawFiftyTimes.gameObject.AddComponent<ButtonAvailableUtil>();
        btnDrawFiftyTimes.setSize(153, 72);
        btnDrawFiftyTimes.name = "btnDrawFiftyTimes";
        btnDrawFiftyTimes.setDepth(1);
        lblBtnFiftyTimes = UICreate.createLabel(btnDrawFiftyTimes.gameObject, LanUtil.getValue(110416), -64, 11, 100, 30, 20);
        lblBtnFiftyTimes.effectStyle = UILabel.Effect.None;
        lblBtnFiftyTimes.depth = 3;

        // The cost labels are right-pivoted at (33, 11) on each button, so the amount grows
        // leftward from that point; setData fills in the text.
        lblCostOnce = UICreate.createLabel(btnDrawOnce.gameObject, "label", 0, 0, 100, 30, 20);
        lblCostOnce.depth = 3;
        lblCostOnce.name = "lblCostOnce";
        lblCostOnce.effectStyle = UILabel.Effect.None;
        lblCostOnce.pivot = UIWidget.Pivot.Right;
        lblCostOnce.transform.localPosition = new Vector3(33, 11);

        lblCostTenTimes = UICreate.createLabel(btnDrawTenTimes.gameObject, "label", 0, 0, 100, 30, 20);
        lblCostTenTimes.depth = 3;
        lblCostTenTimes.name = "lblCostTenTimes";
        lblCostTenTimes.effectStyle = UILabel.Effect.None;
        lblCostTenTimes.pivot = UIWidget.Pivot.Right;
        lblCostTenTimes.transform.localPosition = new Vector3(33, 11);

        lblCostFiftyTimes = UICreate.createLabel(btnDrawFiftyTimes.gameObject, "", 0, 0, 100, 30, 20);
        lblCostFiftyTimes.depth = 3;
        lblCostFiftyTimes.name = "lblCostFiftyTimes";
        lblCostFiftyTimes.effectStyle = UILabel.Effect.None;
        lblCostFiftyTimes.pivot = UIWidget.Pivot.Right;
        lblCostFiftyTimes.transform.localPosition = new Vector3(33, 11);

        // Bonus-copper text sits under each cost and shrinks to fit 135 by 20; setData fills in
        // the text.
        lblSendCopper1 = UICreate.createLabel(btnDrawOnce.gameObject, "", 0, 0, 100, 30, 20);
        lblSendCopper1.pivot = UIWidget.Pivot.Center;
        lblSendCopper1.transform.localPosition = new Vector3(0, -12);
        lblSendCopper1.alignment = NGUIText.Alignment.Center;
        lblSendCopper1.depth = 3;
        lblSendCopper1.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblSendCopper1.SetDimensions(135, 20);
        lblSendCopper1.effectStyle = UILabel.Effect.None;

        lblSendCopper10 = UICreate.createLabel(btnDrawTenTimes.gameObject, "", 0, 0, 100, 30, 20);
        lblSendCopper10.pivot = UIWidget.Pivot.Center;
        lblSendCopper10.transform.localPosition = new Vector3(0, -12);
        lblSendCopper10.alignment = NGUIText.Alignment.Center;
        lblSendCopper10.depth = 3;
        lblSendCopper10.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblSendCopper10.SetDimensions(135, 20);
        lblSendCopper10.effectStyle = UILabel.Effect.None;

        lblSendCopper50 = UICreate.createLabel(btnDrawFiftyTimes.gameObject, "", 0, 0, 100, 30, 20);
        lblSendCopper50.pivot = UIWidget.Pivot.Center;
        lblSendCopper50.transform.localPosition = new Vector3(0, -12);
        lblSendCopper50.alignment = NGUIText.Alignment.Center;
        lblSendCopper50.depth = 3;
        lblSendCopper50.overflowMethod = UILabel.Overflow.ShrinkContent;
        lblSendCopper50.SetDimensions(135, 20);
        lblSendCopper50.effectStyle = UILabel.Effect.None;

        lblOwnKey = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblOwnKey.name = "lblOwnKey";
        lblOwnKey.pivot = UIWidget.Pivot.Right;
        lblOwnKey.transform.localPosition = new Vector3(749, -511);
        lblOwnKey.fontSize = 20;
        lblOwnKey.effectStyle = UILabel.Effect.None;

        lblOwnGold = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lblOwnGold.name = "lblOwnGold";
        lblOwnGold.pivot = UIWidget.Pivot.Right;
        lblOwnGold.transform.localPosition = new Vector3(918, -511);
        lblOwnGold.fontSize = 20;
        lblOwnGold.effectStyle = UILabel.Effect.None;

        // Each call creates a money icon on the given parent. The field is reassigned every time,
        // so it ends up holding only the last icon, the one placed on the window content.
        moneyIcon = UICreate.createMoneyIcon(btnDrawTenTimes.gameObject, 3, 53, 14, -0.01f);
        moneyIcon.depth = 3;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(btnDrawFiftyTimes.gameObject, 3, 53, 14, -0.01f);
        moneyIcon.depth = 3;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(btnDrawOnce.gameObject, 3, 53, 14, -0.01f);
        moneyIcon.depth = 3;
        moneyIcon.name = "moneyIcon";
        moneyIcon = UICreate.createMoneyIcon(content.gameObject, 3, 795, -508, -0.01f);
        moneyIcon.depth = 3;
        moneyIcon.name = "moneyIcon";

        preview = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "preview", "uiatlas"), 95, -530, 1, 1);
        preview.depth = 2;
        preview.gameObject.AddComponent<UIButtonScale>();//增加缩放组件
        tcollider = preview.gameObject.AddComponent<BoxCollider>();
        tcollider.size = new Vector3(84, 80, 0);
        // Clicking the preview image asks the menu to open the TreasurePreview module.
        UIEventListener.Get(tcollider.gameObject).onClick = (GameObject go) =>
        {
            AppFacade.getInstance().SendNotification("menuOpen",
                    new ModuleParam("TreasurePreview", 0, 0));
        };

        tempWareh = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "temp_warehouse", "uiatlas"), 235, -528, 1, 1);
        tempWareh.depth = 2;
        tempWareh.gameObject.AddComponent<UIButtonScale>();//增加缩放组件
        newMark = UICreate.createUIAtlasSimpleBg(tempWareh.gameObject, UrlManager.ModuleAtlasPath("treasure", "new_mark", "uiatlas"), 19, 22, 1, 1);
        newMark.gameObject.SetActive(false);
        newMark.depth = 3;
        // The new mark starts hidden. It is shown only if tip status entry 1032 exists and is
        // nonzero, and showNewMark can toggle it later through the static field.
        if (TipsIconVo.tipsStatue.ContainsKey(1032)) showNewMark(TipsIconVo.tipsStatue[1032] != 0);
        tcollider = tempWareh.gameObject.AddComponent<BoxCollider>();
        tcollider.size = new Vector3(85, 80, 0);
        // Clicking the temporary warehouse asks the menu to open the TreasureStock module.
        UIEventListener.Get(tcollider.gameObject).onClick = (GameObject go) =>
        {
            AppFacade.getInstance().SendNotification("menuOpen",
                    new ModuleParam("TreasureStock", 0, 0));
        };

        cutoffline = UICreate.createUISprite(imageContain, "cutoffRule", 164f, -470f);
        cutoffline.SetDimensions(236, 2);
        cutoffline.depth = 2;

        chest = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "chest", "uiatlas"), 631, -276, 646, 402);
        chest.depth = 0;

        centerFrameEffect = UICreate.createEffect(chest.gameObject, UrlManager.ModelPath("GUI_CBK_center", "effects"), 5.5f, 0);

        moneyBg1 = UICreate.createUISprite(imageContain, "ComboBox_defaultImage", 690f, -560f);
        moneyBg1.SetDimensions(148, 26);
        moneyBg2 = UICreate.createUISprite(imageContain, "ComboBox_defaultImage", 850f, -560f);
        moneyBg2.SetDimensions(148, 26);

        chestRecordBg = UICreate.creategroupSprite(imageContain, "defaultBoard3", 164, -344, 258, 488, 1, 2, 32, 25);

        UISprite chestRecordTitleBg = UICreate.createUISprite(imageContain, "titleBg4", 164f, -134f);
        chestRecordTitleBg.SetDimensions(212, 36);
        chestRecordTitleBg.depth = 2;
        chestRecord = UICreate.createUIAtlasSimpleBg(imageContain, UrlManager.ModuleAtlasPath("treasure", "chest_record", "uiatlas"), 164, -134, 1, 1);
        chestRecord.depth = 3;

        initEquips();

        // Sent last, after every label and button exists, so any reply that writes to them finds
        // its targets.
        AppFacade.getInstance().SendNotification("sTreasurePanelInfo");
        AppFacade.getInstance().SendNotification("sTreasureRecord");
        AppFacade.getInstance().SendNotification("sOpenTreasure");
    }

    /// <summary>
    /// Places item images from the config. Edge items follow posArr and stop at whichever runs out
    /// first, the list or the twelve positions. The three center slots go at x 530, 638 and 746.
    /// </summary>
    private void initEquips()
    {
        List<object> edgeItem = JsonUtil.getMiniObject(config, "edgeItemList") as List<object>;
        List<object> centerItem = JsonUtil.getMiniObject(config, "centerItemList") as List<object>;
        GameObject edgeitemParent = UICreate.createGameObject(content, 0, -14, 0);
        edgeitemParent.name = "edgeitems";
        for (int i = 0; i < edgeItem.Count && i < posArr.GetLength(0); i++)
        {
            ToolImage itemImage = UICreate.create<ToolImage>(edgeitemParent);
            itemImage.name = "itemImage" + i.ToString("D2");
            itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            itemImage.setLocation(posArr[i, 0], posArr[i, 1]);
            itemImage.ShowSingleGrid = false;
            itemImage.showItemCount = false;
            itemImage.cellType = CellType.NOBORDER64;
            itemImage.setPackImageDepth(2);
            // Each list entry is converted to a string and looked up as an item id.
            ToolVO itemvo = MoreUtil.getVoById(edgeItem[i].ToString());
            itemImage.Value = itemvo;
            UIAtlasSimpleBg grid = UICreate.createUIAtlasSimpleBg(itemImage.gameObject, UrlManager.ModuleAtlasPath("treasure", "small_grid", "uiatlas"));
            grid.depth = 1;
            cleanList.Add(grid);
        }
        GameObject centeritemParent = UICreate.createGameObject(content, 0, -14, 0);
        centeritemParent.name = "centeritems";
        for (int i = 0; i < 3; i++)
        {
            ToolImage itemImage = UICreate.create<ToolImage>(centeritemParent);
            itemImage.name = "itemImage" + i.ToString("D2");
            itemImage.setSize(90, 90);
            itemImage.setLocation(530 + 108 * i, -212);
            itemImage.ShowSingleGrid = false;
            itemImage.showItemCount = false;
            itemImage.usePackSize = false;
            itemImage.cellType = CellType.NOBORDER64;
            itemImage.setPackImageDepth(2);
            // Zero alpha makes the slot's own colour transparent; the atlas icon and big grid
            // added below supply what is seen.
            itemImage.color = new Color32(0, 0, 0, 0);
            // The first two center slots use indices 0 and 1; the third uses 1 + career, so career
            // 2 gives index 3, which also selects the item_3 icon. For this to work, centerItem
            // must hold at least 2 + career entries.
            int itemindex = i == 2 ? i - 1 + AssemblyCSharp.PlayerData.getInstance().data.career : i;
            ToolVO vo = MoreUtil.getVoById(centerItem[itemindex].ToString());
            itemImage.Value = vo;
            UIAtlasSimpleBg icon = UICreate.createUIAtlasSimpleBg(itemImage.gameObject, UrlManager.ModuleAtlasPath("treasure", "item_" + itemindex, "uiatlas"), 0, 0, 85, 85);
            icon.depth = 3;
            cleanList.Add(icon);
            UIAtlasSimpleBg grid = UICreate.createUIAtlasSimpleBg(itemImage.gameObject, UrlManager.ModuleAtlasPath("treasure", "big_grid", "uiatlas"), 0, 0, 1, 1);
            grid.depth = 2;
            cleanList.Add(grid);
        }
    }

    /// <summary>
    /// Marks ChestOpenWindow as opened from this window and schedules setMoneyLabel 0.1 seconds
    /// later through Unity's Invoke. Invoke looks the method up by its name string, so renaming
    /// setMoneyLabel silently stops the refresh. The request sent depends on the clicked object's
    /// name, and an unknown name sends nothing.
    /// </summary>
    private void onDrawClick(GameObject go)
    {
        ChestOpenWindow.inwindow = true;
        Invoke("setMoneyLabel", 0.1f);

        switch (go.name)
        {
            case "btnDrawOnce":
                // A pending free draw takes precedence and is cleared before sending, so the next
                // click sends a paid sDrawOnce.
                if (freeDraw)
                {
                    freeDraw = false;
                    AppFacade.getInstance().SendNotification("sFreeDraw");
                }
                else
                    AppFacade.getInstance().SendNotification("sDrawOnce");
                break;

            case "btnDrawTenTimes":
                AppFacade.getInstance().SendNotification("sDrawTenTimes");
                break;

            case "btnDrawFiftyTimes":
                AppFacade.getInstance().SendNotification("sDrawFiftyTimes");
                break;

            default:
                break;
        }
    }

    void OnCloseClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen",
                    new ModuleParam("Treasure", 0, 2));
    }

    /// <summary>
    /// Shows the owned key count from pack entry 204000004 and the player's gold. setData calls it
    /// directly and onDrawClick calls it after a delay.
    /// </summary>
    void setMoneyLabel()
    {
        lblOwnKey.text = PackListUtil.getInstance().getDragInfoVO("204000004").counts.ToString();

        lblOwnGold.text = PlayerData.getInstance().data.moneyData.gold.ToString();
    }

    /// <summary>
    /// Each cost array is read as [cost, bonus copper]: index 0 goes into the cost label and index
    /// 1 into the localized template. For example, cost_ten {280, 5000} shows 280 and fills the
    /// template with 5000. Every array therefore needs at least two entries.
    /// </summary>
    internal void setData(Proto51400902 msg)
    {
        TreasureWindow.msg = msg;

        lblCostOnce.text = msg.cost_one[0].ToString();
        lblCostTenTimes.text = msg.cost_ten[0].ToString();
        lblCostFiftyTimes.text = msg.cost_fifty[0].ToString();

        lblSendCopper1.text = string.Format(LanUtil.getValue(110079), msg.cost_one[1]);//"赠送{0}铜币";
        lblSendCopper10.text = string.Format(LanUtil.getValue(110079), msg.cost_ten[1]);//"赠送{0}铜币";
        lblSendCopper50.text = string.Format(LanUtil.getValue(110079), msg.cost_fifty[1]);//"赠送{0}铜币";

        setMoneyLabel();
    }

    /// <summary>
    /// Reverses the passed list in place, so the caller's list is also left reversed. It then
    /// formats each entry with its index after reversal and accumulates the pieces through
    /// LanUtil.StringProfile into one label text. An empty list leaves the label blank.
    /// </summary>
    public void setRecord(List<ProtoDivineRecord> list)
    {
        lblRecord.text = "";
        string str = "";

        list.Reverse();
        for (int i = 0; i < list.Count; i++)
        {
            string tmp = TreasureUtil.record(list[i], i);
            str = LanUtil.StringProfile(str, tmp);
        }
        lblRecord.text = str;
    }

    /// <summary>
    /// Disposes the ten-draw and fifty-draw buttons and drops several sprite references. It then
    /// adds the remaining atlas images, including the static newMark, to cleanList, cleans each
    /// non-null entry in one pass and empties the list. Finally it resets ChestOpenWindow.inwindow,
    /// unloads the two module atlases, removes the mediator, reports sCloseTreasure and calls
    /// base.destroy last.
    /// </summary>
    public override void destroy()
    {
        if (btnDrawFiftyTimes != null)
        {
            btnDrawFiftyTimes.dispose();
            btnDrawFiftyTimes = null;
        }
        if (btnDrawTenTimes != null)
        {
            btnDrawTenTimes.dispose();
            btnDrawTenTimes = null;
        }
        if (moneyBg1 != null)
        {
            moneyBg1 = null;
        }
        if (moneyBg2 != null)
        {
            moneyBg2 = null;
        }
        if (chestRecordBg != null)
        {
            chestRecordBg = null;
        }
        if (cutoffline != null)
        {
            cutoffline = null;
        }

        cleanList.Add(chest);
        cleanList.Add(key);
        cleanList.Add(preview);
        cleanList.Add(tempWareh);
        cleanList.Add(newMark);
        for (int i = 0; i < cleanList.Count; i++)
        {
            if (cleanList[i] != null) cleanList[i].Clean();
        }
        cleanList.Clear();

        ChestOpenWindow.inwindow = false;
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("treasure", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge", "uiatlas"));
        AppFacade.getInstance().RemoveMediator("TreasureMediator");
        AppFacade.getInstance().SendNotification("sCloseTreasure");
        base.destroy();
    }

    /// <summary>
    /// Static, so it can be called without a window instance; the null check covers the time before
    /// any window has created newMark.
    /// </summary>
    public static void showNewMark(bool show)
    {
        if (newMark != null) newMark.gameObject.SetActive(show);
    }
}
