/*
 * Builds the mall window and its quantity-and-confirm purchase dialog. MallWindow keeps the
 * server's mall table, which holds one item list per shop type plus an activity flag and
 * countdown. It shows the list for the selected tab and asks for a tab's data only when the cached
 * table lacks it. It also runs a one-second countdown shared through MallConfig, and lowers a
 * limited item's remaining count after a purchase. MallBuyWindow is a lazily created singleton.
 * Its showWindow stores the item before a delayed setUI fills the widgets. Quantity changes are
 * clamped to the item's remaining stock and re-priced against the matching currency. The purchase
 * then goes out as a fashion, panic-buy or ordinary mall buy notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PureMVC.Interfaces;
using AssemblyCSharp;
/// <summary>
/// 商城窗口
/// </summary>
public class MallWindow: Window {

    /// <summary>
    /// Key into MallConfig.typeArr for the tab being shown. It is static, so it survives between
    /// openings until destroy resets it to MallConfig.LIMIT.
    /// </summary>
    public static string selectIndex = MallConfig.LIMIT;

    private MallMediator mediator;
    private DragList dragList;

    private UISprite moneyBg1;
    private UISprite moneyBg2;
    private UISlicedSprite glodIcon;
    private UISlicedSprite bindGoldIcon;
    private UILabel mallDescText;
    private UILabel goldText;
    private UILabel bindGoldText;
    private Button chargeBtn;
    private ButtonList buttonList;

    private UIAtlasSimpleBg moneyDescBg;

    private MallItemCell clickMallItem;
    private Hashtable buyInfo;
    /// <summary>
    /// Null until the first setData. It then holds "activity_active", "activity_time" and
    /// "mall_list", where "mall_list" maps each shop type value to its item list.
    /// </summary>
    private Hashtable mallData = null;
    public MallWindow() {

    }

    /// <summary>
    /// initUI runs first, so widgets exist before any reply. A fresh window has no cached table, so
    /// the selected tab's data is requested once the mediator is registered.
    /// </summary>
    protected override void OnStart() {
        initUI();

        mediator = new MallMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);
        if (mallData == null) {
            AppFacade.getInstance().SendNotification("sGetMallInfo", MallConfig.typeArr[selectIndex]);
        }
    }

    /// <summary>
    /// Returns early when the window is not showing, so a second call does nothing. It resets the
    /// tab, frees the list and the mall atlas, and then unregisters the mediator after the base
    /// teardown.
    /// </summary>
    public override void destroy() {
        if (!isShow) {
            return;
        }
        selectIndex = MallConfig.LIMIT;
        if (dragList != null) {
            dragList.dispose();
            dragList = null;
        }

        if (moneyDescBg != null) {
            moneyDescBg.Clean();
        }
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mall", "uiatlas"));
        base.destroy();
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
    }

    /// <summary>
    /// While mallData is still null, the setMallType call at the end only records the tab. The list
    /// stays empty until setData receives the server table.
    /// </summary>
    protected void initUI() {
        setSize(1038, 598);
        gameObject.name = "Mall";
        glodIcon = UICreate.createMoneyIcon(content, 3, 45 + 10, - 525 + 10);
        glodIcon.depth = 2;
        glodIcon.name = "glodIcon";

        bindGoldIcon = UICreate.createMoneyIcon(content, 2, 360 - 120, - 525 + 10);
        bindGoldIcon.depth = 2;
        bindGoldIcon.name = "bindGoldIcon";

        goldText = UICreate.createLabel(content, "", 75, - 515);
        goldText.name = "goldText";
        goldText.pivot = UIWidget.Pivot.Left;
        goldText.effectStyle = UILabel.Effect.None;
        bindGoldText = UICreate.createLabel(content, "", 260, - 515);
        bindGoldText.name = "bindGoldText";
        bindGoldText.pivot = UIWidget.Pivot.Left;
        bindGoldText.effectStyle = UILabel.Effect.None;
        chargeBtn = UICreate.createButton(content, "chargeBtn", 897, - 515);
        chargeBtn.setText(LanUtil.getValue("100905"));
        chargeBtn.onClick = this.onChargeClick;

        // These backgrounds and the description label hang off the window's own gameObject rather
        // than content. Each is built only if not already present.
        if (moneyBg1 == null) {
            moneyBg1 = UICreate.createUISprite(gameObject, "ComboBox_defaultImage", 115, - 565);
            moneyBg1.SetDimensions(160, 25);
            moneyBg1.name = "moneyBg1";
            moneyBg1.depth = 1;
        }
        if (moneyBg2 == null) {
            moneyBg2 = UICreate.createUISprite(gameObject, "ComboBox_defaultImage", 300, - 565);
            moneyBg2.SetDimensions(160, 25);
            moneyBg2.name = "moneyBg2";
            moneyBg2.depth = 1;
        }

        if (mallDescText == null) {
            mallDescText = UICreate.createBlackLabel(gameObject, "", 50, - 465);
            mallDescText.text = LanUtil.getValue("100924");
            mallDescText.gameObject.SetActive(false);
        }

        dragList = new DragList(content, new Vector4(195, - 235, 942, 420f), DragList.Horizontal, "dragList");
        dragList.setCell<MallItemCell>(140, 465, 2, 1, - 35f, - 95);
        dragList.setLocation(305, - 40, - 1);
        dragList.isHorizontalPage = false;
        // One above the parent depth, so the item cells draw over the window background.
        dragList.depth = getParentDepth() + 1;

        dragList.refresh();
        setMallType(selectIndex);
        setMoney();
    }

    /// <summary>
    /// Opens the pay window through a "menuOpen" notification when charging is enabled. Otherwise
    /// it only shows an alert.
    /// </summary>
    private void onChargeClick(GameObject gameObject) {
        AudioUtil.playClickBtnSound();
        if (MainWinUtil.isOpenCharge) {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        }
		else {
			OperateAlert.getInstance().show(LanUtil.getValue("105709"));
		}
    }

    /// <summary>
    /// 改变商城类型
    /// </summary>		
    public void setMallType(string type) {
        // Switching tabs reuses the cached table when it already holds a list for the new type.
        // Otherwise it asks the server for that type. For example, picking a tab whose typeArr
        // value has no entry in "mall_list" sends "sGetMallInfo" with that value.
        selectIndex = type;
        if (mallData != null) {
            Hashtable hTable = mallData["mall_list"] as Hashtable;
            List<object> list = hTable[MallConfig.typeArr[selectIndex]] as List<object>;
            if (list != null) {
                setData(mallData);
            }
            else {
                AppFacade.getInstance().SendNotification("sGetMallInfo", MallConfig.typeArr[selectIndex]);
            }
        }
    }

    /// <summary>
    /// Builds a table in the server's shape and passes it to setData. The table holds an active
    /// activity with 340 seconds left and six shop types (1 to 6). Each type has ten items with ids
    /// 100011001 to 100011010, priced 20 from a base of 40 in money type 3.
    /// </summary>
    private void delaySet() {

        Hashtable ht = new Hashtable();
        ht["activity_active"] = 1;
        ht["activity_time"] = 340;
        MallItemVO vo;
        Hashtable shopList = new Hashtable();
        for (int k = 1; k <= 6; k++) {
            List<object> list = new List<object>();
            for (int i = 0; i < 10; i++) {
                vo = new MallItemVO();
                vo.shop_type = k;
                vo.index = i;
                vo.id = 100011001 + i;
                for (int j = 0; j < 2; j++) {
                    vo.typeList.Add(1001 + j);
                }
                vo.money_type = 3;
                vo.base_price = 40;
                vo.curr_price = 20;
                vo.vip_price = 0;
                vo.limit_type = 1;
                vo.person_limit_num = 2;
                vo.server_limit_num = 3;
                list.Add(vo);
            }
            shopList.Add(k, list);
        }

        ht["mall_list"] = shopList;
        setData(ht);
    }

    /// <summary>
    /// 设置数据信息
    /// </summary>
    public void setData(object obj) {
        // The tab ButtonList is created once, on the first data arrival, and placed under content.
        if (buttonList == null) {
            var go = new GameObject();
            buttonList = go.AddComponent<ButtonList>();
            go.layer = content.layer;
            go.transform.parent = content.transform;
            buttonList.gameObject.transform.localPosition = new Vector3(- 127, - 7, 0);
            buttonList.setType(12, selectIndex);
        }
        // The list is cleared first, so a tab with no list in the table shows empty rather than
        // the previous tab's items.
        dragList.setListData(new List<object>());
        mallData = obj as Hashtable;
        // Unboxing with (int) throws if the key is missing or the value is not a boxed int. The
        // table must therefore carry both activity keys.
        MallConfig.isActivity = (int)mallData["activity_active"] == 1 ? true : false;
        MallConfig.activity_time = (int)mallData["activity_time"];
        // Restarts the countdown from the table's value. That value is the remaining time written
        // back by countdown, so switching tabs does not rewind it.
        setCountDown(MallConfig.activity_time);
        Hashtable hashtable = mallData["mall_list"] as Hashtable;
        List<object> list = hashtable[MallConfig.typeArr[selectIndex]] as List<object>;
        if (list != null && list.Count >= 0)
            dragList.setListData(list);
    }

    /// <summary>
    /// 设置金钱信息
    /// </summary>
    public void setMoney() {
        // Reads both balances from the PlayerData singleton, so this must be called again after
        // they change.
        goldText.text = PlayerData.getInstance().data.moneyData.gold.ToString();
        bindGoldText.text = PlayerData.getInstance().data.moneyData.bind_gold.ToString();
    }

    /// <summary>
    /// 设置倒计时
    /// </summary>
    public void setCountDown(int time) {
        // Any running tick is cancelled first, so restarting never doubles the rate. A time of 0
        // or less leaves no timer. For example, 340 ticks once a second, starting one second after
        // the call.
        CancelInvoke("countdown");
        if (time > 0)
            setText(TimeTransform.getInstance().transSeconds6(time));
        if (time > 0) {
            InvokeRepeating("countdown", 1, 1);
        }
    }

    /// <summary>
    /// Decrements the shared MallConfig.activity_time. Once it is already 0, the repeating call is
    /// stopped instead. The value is copied into mallData so a later setData from the cache resumes
    /// from the remaining time.
    /// </summary>
    private void countdown() {
        if (MallConfig.activity_time > 0)
            MallConfig.activity_time--;
        else
            stopCountDown();
        if (mallData != null)
            mallData["activity_time"] = MallConfig.activity_time;
        setText(TimeTransform.getInstance().transSeconds6(MallConfig.activity_time));
    }

    private void stopCountDown() {
        // Called without a method name, this cancels every pending Invoke on this component, not
        // just the countdown.
        CancelInvoke();
    }

    public void setText(string str) {
    }

    /// <summary>
    /// Remembers the cell whose purchase is in progress so refreshLeftNum can update it later.
    /// </summary>
    public void setClickMallItem(object obj) {
        clickMallItem = obj as MallItemCell;
    }

    /// <summary>
    /// Expects a table with "item_id" and "item_amount", the same keys MallBuyWindow.sendBuyNoti
    /// puts in its buy table.
    /// </summary>
    public void setBuyInfo(object obj) {
        buyInfo = obj as Hashtable;
    }

    /// <summary>
    /// setBuyInfo must have run before this, because buyInfo is indexed once the item is limited.
    /// It only acts when the remembered cell is limited (limit_type not 0) and its id matches. It
    /// then clears the cell, so one reply lowers the count once. For example, left_num 5 and
    /// item_amount 2 leave 3.
    /// </summary>
    public void refreshLeftNum(object obj) {
        if (clickMallItem == null || clickMallItem.getMallVO.limit_type == 0 || clickMallItem.getMallVO.id != (int)buyInfo["item_id"]) return;
        clickMallItem.getMallVO.left_num -= (int)buyInfo["item_amount"];
        clickMallItem.setValue(clickMallItem.getMallVO);
        clickMallItem = null;
    }
}

/// <summary>
/// Purchase dialog for one ToolVO. It lets the player pick a quantity, shows unit and total price
/// in the item's currency, and confirms before sending the buy.
/// </summary>
public class MallBuyWindow: Window {

    /// <summary>
    /// Set by getInstance, which creates a GameObject carrying this component on the first call.
    /// </summary>
    public static MallBuyWindow instance;

    private UISprite titleBg;
    private UILabel titleLabel;
    private UISprite bgSprite;
    private UISprite bgImage;
    private ToolImage itemImage;
    private UISprite cutoffRule;
    private UILabel desLabel;
    private UILabel itemNameText;
    private UILabel priceText;
	/**输入数量**/
	private NumTextInput numInput;
	private UILabel costTotalPriceText;

    private UISlicedSprite moneyIcon;
    private UISlicedSprite moneyIcon2;

    private ToolVO data;
    /**增**/
    private CustomInlayButton add;
    /**减**/
    private CustomInlayButton reduce;
    /**批量增加10个 **/
    private CustomInlayButton batchAdd;
    private UILabel priceLabel;
    private UILabel numLabel;
    private UILabel totalLabel;
	/// <summary>
	/// Result of the last setTotalPrice: whether unit price times quantity fits the matching
	/// balance. sendBuyNoti reads it for gift-shop items.
	/// </summary>
	private bool enough = false;

	public MallBuyWindow() {

	}

    protected override void OnStart() {
        setBGStyle("defaultBoard5");
        initUI();
    }


    private void initUI() {
        setSize(340, 510);

        GameObject itemImageObj = new GameObject();
        itemImage = itemImageObj.AddComponent<ToolImage>();
        itemImageObj.name = "itemImage";
        itemImageObj.layer = content.layer;
        itemImageObj.transform.parent = content.transform;
        itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
        itemImage.setLocation(72, - 60);
        itemImage.setPackImageDepth(2);
        itemImage.showItemCount = false;


        itemNameText = UICreate.createLabel(content, "", 125, - 40);
        itemNameText.effectStyle = UILabel.Effect.None;
        itemNameText.name = "itemNameText";
        itemNameText.depth = 1;

        priceText = UICreate.createLabel(content, "", 0, 0);
        priceText.pivot = UIWidget.Pivot.Right;
        priceText.gameObject.transform.localPosition = new Vector3(270, - 205f, 0f);
        priceText.effectStyle = UILabel.Effect.None;
        priceText.depth = 2;
        priceText.name = "priceText";
        desLabel = UICreate.createLabel(content, "", 35, - 132);
        desLabel.pivot = UIWidget.Pivot.TopLeft;
        desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        desLabel.SetDimensions(275, 20);
        desLabel.name = "desLabel";
        desLabel.effectStyle = UILabel.Effect.None;
        desLabel.depth = 1;

        costTotalPriceText = UICreate.createLabel(content, "", 0, 0);
        costTotalPriceText.depth = 3;
        costTotalPriceText.pivot = UIWidget.Pivot.Right;
        costTotalPriceText.gameObject.transform.localPosition = new Vector3(265, - 333f, 0f);
        costTotalPriceText.effectStyle = UILabel.Effect.None;
        costTotalPriceText.color = new Color32((byte)90, (byte)70, (byte)70, (byte)255);
        costTotalPriceText.name = "costTotalPriceText";


        moneyIcon = UICreate.createMoneyIcon(content, 3, 290, - 205f);
        moneyIcon.depth = 2;
        moneyIcon2 = UICreate.createMoneyIcon(content, 3, 285, - 333f);
        moneyIcon2.depth = 3;

		// The 999 cap holds until setUI lowers it to the item's left_num when that is positive.
		// confirmInputMaxValue is passed in as the input's callback.
		numInput = UICreate.CreateNumTextInput(content, "numInput", 95, 25, 77, -280, confirmInputMaxValue);
        numInput._depth = 2;
        numInput.setMax(999);



        // width/2 and height/2 are integer divisions, so each 32×25 corner sprite sits 20 px in
        // horizontally and 16 px in vertically. Negative scales mirror the same sprite for each
        // corner.
        UISprite leftTopSp = UICreate.createUISprite(gameObject, "flowerDecorate1", 0, 0);
        leftTopSp.SetDimensions(32, 25);
        leftTopSp.transform.localScale = new Vector2(- 1f, 1f);
        leftTopSp.transform.localPosition = new Vector2(leftTopSp.width / 2 + 4, h * - 1 + leftTopSp.height / 2 + 4);
        leftTopSp.depth = casingsTop.depth;

        UISprite rightTopSp = UICreate.createUISprite(gameObject, "flowerDecorate1", 0, 0);
        rightTopSp.SetDimensions(32, 25);
        rightTopSp.transform.localPosition = new Vector2(w - rightTopSp.width / 2 - 4, h * - 1 + rightTopSp.height / 2 + 4);
        rightTopSp.depth = casingsTop.depth;

        UISprite rightBotSp = UICreate.createUISprite(gameObject, "flowerDecorate1", 0, 0);
        rightBotSp.SetDimensions(32, 25);
        rightBotSp.transform.localScale = new Vector2(1f, - 1f);
        rightBotSp.transform.localPosition = new Vector2(w - rightBotSp.width / 2 - 4, rightBotSp.height / - 2 - 4);
        rightBotSp.depth = casingsTop.depth;

        UISprite leftBotSp = UICreate.createUISprite(gameObject, "flowerDecorate1", 0, 0);
        leftBotSp.SetDimensions(32, 25);
        leftBotSp.transform.localScale = new Vector2(- 1f, - 1f);
        leftBotSp.transform.localPosition = new Vector2(leftBotSp.width / 2 + 4, leftBotSp.height / - 2 - 4);
        leftBotSp.depth = casingsTop.depth;

        titleBg = UICreate.createUISprite(content, "titleBg6", 170, 25);
        titleBg.name = "titleBg";
        titleBg.depth = 0;
        titleBg.SetDimensions(300, 35);

        titleLabel = UICreate.createLabel(content, LanUtil.getValue("100906"), 145, 25);
        titleLabel.effectStyle = UILabel.Effect.Outline;
        titleLabel.effectColor = new Color32((byte)147, (byte)45, (byte)205, (byte)255);
        titleLabel.fontSize = 24;
        titleLabel.name = "titleLabel";
        titleLabel.depth = 1;

        bgSprite = UICreate.createUISprite(content, "defaultBaseboard3", 170, - 188);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;
        bgSprite.SetDimensions(312, 379);
        cutoffRule = UICreate.createUISprite(content, "cutoffRule", 170f, - 110f);
        cutoffRule.SetDimensions(270, 3);
        cutoffRule.name = "cutoffRule";
        cutoffRule.depth = 1;
        bgImage = UICreate.createUISprite(content, "defaultBaseboard5", 170f, - 272f);
        bgImage.name = "bgImage";
        bgImage.depth = 1;
        bgImage.SetDimensions(295, 176);
        priceLabel = UICreate.createLabel(content, LanUtil.getValue("100926"), 35, - 205);
        priceLabel.effectStyle = UILabel.Effect.None;
        priceLabel.name = "priceLabel";
        priceLabel.depth = 2;

        // The cutoffRule field now points at this second divider. The first divider stays in the
        // hierarchy.
        cutoffRule = UICreate.createUISprite(content, "cutoffRule", 170f, - 228f + 3);
        cutoffRule.SetDimensions(270, 3);
        cutoffRule.name = "cutoffRule";
        cutoffRule.depth = 2;
        numLabel = UICreate.createLabel(content, "numLabel", 36, - 245);
        numLabel.text = LanUtil.getValue("100927");
        numLabel.name = "numLabel";
        numLabel.effectStyle = UILabel.Effect.None;
        numLabel.depth = 2;

        // All three buttons share OnNumBtnClick, which tells them apart by GameObject name. The
        // names "add", "reduce" and "batchAdd" must match its cases.
        add = UICreate.createCustomInlayButton(content, "add", "add", "add", "", 195, - 278, OnNumBtnClick, "mall");
        add.setSize(35, 35);
        add.setDepth(2);
        reduce = UICreate.createCustomInlayButton(content, "reduce", "reduce", "reduce", "", 55, - 278, OnNumBtnClick, "mall");
        reduce.setSize(35, 35);
        reduce.setDepth(2);

        batchAdd = UICreate.createCustomInlayButton(content, "batchAdd", "batchAdd", "batchAdd", "", 265, - 278, OnNumBtnClick, "mall", false);
        batchAdd.fontSize = 20;
        batchAdd.setText(LanUtil.getValue(100929), false);
        batchAdd.setSize(90, 35);
        batchAdd.setTextlabelPosition(Vector3.zero);
        batchAdd.setSpace(0, 0);
        batchAdd.setDepth(2);

        // bgImage is reassigned to the total-price background; the earlier board stays in the
        // hierarchy.
        bgImage = UICreate.createUISprite(content, "defaultBoard7", 170f, - 333);
        bgImage.name = "totalBg";
        bgImage.depth = 2;
        bgImage.SetDimensions(275, 30);

        totalLabel = UICreate.createLabel(content, "totalLabel", 35, - 333);
        totalLabel.text = LanUtil.getValue("100930");
        totalLabel.depth = 3;
        totalLabel.effectStyle = UILabel.Effect.None;
        totalLabel.color = new Color32((byte)90, (byte)70, (byte)70, (byte)255);
        totalLabel.name = "totalLabel";
		Button button = UICreate.createButton(content, "button", 0, 0, 125, 54);
        button.setText(LanUtil.getValue("100928"));
        button.setLocation(170, - 415, - 10);
        button.onClick = this.onBtnClick;

    }


    /// <summary>
    /// Reduce never takes the quantity below 1. A left_num of 0 or less means no stock limit.
    /// Otherwise the result is capped with an alert: with left_num 5 and quantity 4, batchAdd gives
    /// 14, which is set back to 5.
    /// </summary>
    private void OnNumBtnClick(GameObject go) {

        switch (go.name) {
            case "add":
                numInput.text += 1;
                break;
            case "reduce":

                if (numInput.text > 1)
                    numInput.text -= 1;
                break;
            case "batchAdd":
                numInput.text += 10;
                break;
        }


        if (numInput.text > data.mallData.left_num && data.mallData.left_num > 0) {
            OperateAlert.getInstance().show(string.Format(LanUtil.getValue(101029), data.mallData.left_num));
            numInput.text = data.mallData.left_num;
        }
        setTotalPrice();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="Value">Value.</param>
    public void showWindow(ToolVO Value) {
        // The data is stored at once. setUI fills the widgets built by initUI, and it runs after a
        // 0.1 s delay instead of immediately.
        show();
        data = Value;
        Invoke("setUI", 0.1f);

    }

    private void setUI() {
        // A count of 0 becomes 1, so the dialog opens with a buyable quantity.
        if (data.counts == 0) data.counts = 1;

        itemImage.Value = data;
        itemNameText.text = ToolUtil.getItemNameWithColor(data);
        priceText.text = LanUtil.getValue("100309");
        numInput.text = data.counts;
        numInput.numTxt.effectStyle = UILabel.Effect.None;

        numInput.numTxt.color = new Color32((byte)90, (byte)70, (byte)70, (byte)255);
        if (data.mallData.left_num > 0) {
            numInput.setMax(data.mallData.left_num);
        }

        desLabel.text = data.des;
        // setTotalPrice parses priceText with int.Parse, so it must hold the numeric current
        // price. The language text set above is replaced before that call.
        priceText.text = data.mallData.curr_price.ToString();

        setTotalPrice();

    }


    /// <summary>
    /// A quantity of 0 only raises an alert. Otherwise a confirmation shows the total (price ×
    /// quantity), the currency name, the coloured item name and the count, and runs sendBuyNoti on
    /// confirm.
    /// </summary>
    private void onBtnClick(GameObject gameObject) {

        var price = data.mallData.curr_price;

        if (numInput.text == 0) {
            OperateAlert.getInstance().show(LanUtil.getValue("100710"));


        }
        else MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("100311"), price * numInput.text, MoneyConfig.MONEY_TYPE_ARR[data.mallData.money_type], "", FontConfig.makeColorStr(data.name, ToolUtil.QuasInt[data.color]), numInput.text), sendBuyNoti, LanUtil.getValue("100906") + FontConfig.makeColorStr(data.name, ToolUtil.QuasInt[data.color]));
    }

    /// <summary>
    /// There are three paths. A fashion-panel item sends only its id. A panic-buy item sends the
    /// whole ToolVO with counts set to the chosen quantity. Anything else sends a table of
    /// shop_type, item_amount and item_id as "sMallBuy".
    /// </summary>
    private void sendBuyNoti() {
        if (data.mallData.isFashionPanel) {
            AssemblyCSharp.AppFacade.getInstance().SendNotification("sBuyFashionDirectly", int.Parse(data.id));
            destroy();
            return;
        }
        else if (data.mallData.isPanicPanel) {
            data.counts = numInput.text;
            AssemblyCSharp.AppFacade.getInstance().SendNotification("sPanicBuy", data);
            destroy();
            return;
        }

        Hashtable table = new Hashtable();

        table.Add("shop_type", data.mallData.shop_type);
        table.Add("item_amount", numInput.text);
        table.Add("item_id", int.Parse(data.id));
        // Only limited items announce the buy details, which lets the window holding the item list
        // lower its remaining count.
        if (data.mallData.limit_type > 0)
            AppFacade.getInstance().SendNotification("buyInfo", table);
        // Gift-shop purchases are refused on this side when the last price check found funds
        // short, and the dialog stays open. Other shops send regardless.
        if ((int)data.mallData.shop_type == (int)MallConfig.typeArr[MallConfig.GIFT_SHOP]) {
            if (!enough) {
                OperateAlert.getInstance().show(LanUtil.getValue("102216"));
                return;
            }
        }
        AppFacade.getInstance().SendNotification("sMallBuy", table);
        // If handling "sMallBuy" has already disposed this window, it is not destroyed a second
        // time.
        if (isDispose) return;
        destroy();
    }

    private void onCancelBtnClick(GameObject gameObject) {
        destroy();
    }
	/// <summary>
	/// Applies the same left_num cap as the buttons when the number is typed, and then re-prices.
	/// </summary>
	private void confirmInputMaxValue() {
		if (numInput.text > data.mallData.left_num && data.mallData.left_num > 0) {
			OperateAlert.getInstance().show(string.Format(LanUtil.getValue(101029), data.mallData.left_num));
			numInput.text = data.mallData.left_num;
		}
		setTotalPrice();
	}

	/// <summary>
	/// 设置总价
	/// </summary>
	private void setTotalPrice() {

		// money_type 3 reads gold, 1 copper and 2 bind gold. Any other type leaves the balance at
		// 0, so enough is true only for a zero total. For example, price 20 × quantity 3 = 60
		// against 50 gold leaves enough false.
		int val = 0;
		string numColor = "ff0000";
		switch (data.mallData.money_type) {
			case 3:
				val = PlayerData.getInstance().data.moneyData.gold;
				break;
			case 1:
				val = PlayerData.getInstance().data.moneyData.copper;
				break;
			case 2:
				val = PlayerData.getInstance().data.moneyData.bind_gold;
				break;
		}
        enough = false;
        if (int.Parse(priceText.text) * numInput.text <= val) {
            enough = true;
            numColor = "ffffff";
        }
		
		costTotalPriceText.text = (int.Parse(priceText.text) * numInput.text).ToString();
        moneyIcon.spriteName = "money_" + data.mallData.money_type;
        moneyIcon2.spriteName = "money_" + data.mallData.money_type;
    }


	/// <summary>
	/// Disposes the three custom buttons and releases the mall atlas before the base teardown.
	/// </summary>
	public override void destroy() {
		if (add != null) {
			add.dispose();
			add = null;
		}
		if (reduce != null) {
			reduce.dispose();
			reduce = null;
		}
		if (batchAdd != null) {
			batchAdd.dispose();
			batchAdd = null;
		}
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mall", "uiatlas"));
		base.destroy();
	}


	/// <summary>
	/// Creates the dialog's GameObject only on the first call and returns the same component
	/// afterwards.
	/// </summary>
	public static MallBuyWindow getInstance() {
		if (instance == null) {
            GameObject go = new GameObject();
			instance = go.AddComponent<MallBuyWindow>();
			go.name = "MallBuyWindow";
		}
		return instance;
	}
}
