/*
 * Runs a window for exchanging experience into cultivation and for buying items. OnStart lays out
 * static sprites, labels and an exchange button, then sends "sEnterExchange". setData fills the
 * labels from a Proto51402704 message, builds one Item row per mall entry and stores the gold
 * count. The exchange button sends "sDoExchange", and ShowResult refreshes the exp, cultivation
 * and remaining-times labels. Each row's buy button checks the static gold_num against its price
 * before sending "sQuickBuy", and ShowBuyResult updates gold_num after a successful buy. destroy
 * sends "sEnterChangeLife" once the base teardown is done.
 */
using UnityEngine;
using AssemblyCSharp;

public class ExchangeBehaviourWindow : Window
{
    private UILabel lbl_title;
    private UILabel lbl_exchange_title;
    private UILabel lbl_buy_title;
    private UILabel lbl_exchange;

    private UILabel lbl_current_exp;
    private UILabel lbl_current_behaviour;

    private UILabel lbl_exp_to_behaviour;
    private UILabel lbl_need_money;
    private UILabel lbl_last_num;

    /// <summary>
    /// One purchasable row: a slot background, the item image, a name label coloured by quality, a
    /// price label with a coin sprite, and a buy button.
    /// </summary>
    public class Item
    {
        private UISprite bg;

        private UIAtlasSimpleBg icon;      //物品的图标
        private UILabel lbl_good_name;     //物品的显示
        private UILabel lbl_need_money;    //需要的花费
        private Button btn_buy;            //购买按钮
        private UISprite sprite_money;     //铜钱图片

        private string name;               //物品名称
        private int money;                 //花费数量

        /// <summary>
        /// _name carries the item id. It names the row object, feeds MoreUtil.PackVo and is
        /// converted to an int on purchase. _money is parsed with Convert.ToInt32, so it must be an
        /// integer string.
        /// </summary>
        public Item(int x, int y, GameObject content, string _name, string _money, Color color)
        {
            GameObject box = new GameObject(_name);
            box.transform.parent = content.transform;
            box.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            box.transform.localPosition = new Vector3(x, y, 1.0f);
            bg = UICreate.createUISprite(box, "single_grid", 0, 0);
            ToolVO voItem = new ToolVO();
            voItem = MoreUtil.PackVo(_name);
            ToolImage packImage = UICreate.create<ToolImage>(box);
            packImage.Value = voItem;
            packImage.cellType = CellType.PACKAGE;
            packImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            packImage.setLocation(0, 0, 0);
            packImage.setDepth(2);

            // Starts with the raw id. The constructor's last line replaces it with the item's
            // coloured name.
            lbl_good_name = UICreate.createLabel(box, _name, 50, 24, 100, 30, 20);
            lbl_good_name.effectStyle = UILabel.Effect.None;
            lbl_good_name.depth = 2;

            lbl_need_money = UICreate.createLabel(box, _money, 85, -21, 100, 30, 20);
            lbl_need_money.effectStyle = UILabel.Effect.None;
            lbl_need_money.depth = 2;

            btn_buy = UICreate.createButton(box, LanUtil.getValue(107535), 196, -11, 107, 52, 18);
            btn_buy.effectStyle(UILabel.Effect.Outline8, new Color(15f / 255.0f, 67f / 255.0f, 94f / 255.0f, 255f / 255.0f));
            btn_buy.spaceX = 0;

            btn_buy.setDepth(2);

            sprite_money = UICreate.createUISprite(box, "money_3", 0, 0);
            sprite_money.transform.localPosition = new Vector3(62.8f, -19f);
            sprite_money.SetDimensions(45, 42);
            sprite_money.depth = 2;

            name = _name;
            money = System.Convert.ToInt32(_money);
            btn_buy.onClick = ClickButton;

            // The colour string comes from ToolUtil.QuasInt, indexed by the item's color value.
            this.lbl_good_name.text = FontConfig.makeColorStr(voItem.name, ToolUtil.QuasInt[voItem.color] + "");
        }

        private void ClickButton(GameObject g)
        {
            // Reads the static gold count shared by every row. For example, with gold_num 50 and a
            // price of 100 the alert opens; with gold_num 100 the purchase request is sent.
            if (ExchangeBehaviourWindow.gold_num < money)                //提示是否购买
            {
                // Passes firme and the empty close method as the alert's callbacks.
                MyAlert.getInstance().showWindow(LanUtil.getValue("101906"), firme, "", close, 0, false, 24, 478, 277);
                return;
            }
            else
            {
                // The id stored in name is sent as an int, so a non-numeric id throws here.
                AppFacade.getInstance().SendNotification("sQuickBuy", System.Convert.ToInt32(name));
            }
        }

        private void firme()
        {
            // Opens the pay window only when charging is enabled; otherwise it shows a text alert
            // instead.
            if (MainWinUtil.isOpenCharge)
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
            else //未开放
                OperateAlert.getInstance().show(LanUtil.getValue("105709"));
        }

        private void close()
        { }

        /// <summary>
        /// Changes only the displayed text. The money field used by ClickButton keeps the price
        /// parsed in the constructor.
        /// </summary>
        public void setItem(string name, string money)
        {
            lbl_good_name.text = name;
            lbl_need_money.text = money;
        }
    }

    private Button btn_exchange;            //兑换按钮

    private Item item_one;                  
    private Item item_two;

    /// <summary>
    /// Set by setData and ShowBuyResult, and read by every Item's ClickButton when its buy button
    /// is pressed.
    /// </summary>
    public static int gold_num;             //显示元宝数量
    /// <summary>
    /// Kept from setData so that ShowResult can compare it against the new extra_exp and pick the
    /// matching label format.
    /// </summary>
    private int m_need_exp;

    private UISprite middle_bg;
    private groupSprite all_bg;
    private UISprite bg1;
    private UISprite bg2;
    private UISprite line1;
    private UISprite line2;
    private UISprite line3;
    private UISprite money;

    protected override void OnStart()
    {
        initUI();
    }

    private void initUI()
    {
        // The window is 369 wide, so x 184.5 (half of 369) used below puts centred pieces on the
        // horizontal middle.
        setBGStyle("cellbg1");
        setSize(369, 588);
        all_bg = UICreate.creategroupSprite(content, "defaultBoard1", 184, -258, 328, 508, 1, 2, 32, 25);
        all_bg.name = "all_bg";
        all_bg.depth = 0;
        bg1 = UICreate.createUISprite(content, "defaultBaseboard5", 184.5f, -178f);
        bg1.name = "bg1";
        bg1.SetDimensions(306, 190);
        bg1.depth = 1;
        bg2 = UICreate.createUISprite(content, "defaultBaseboard5", 184.5f, -388f);
        bg2.name = "bg2";
        bg2.SetDimensions(306, 218);
        bg2.depth = 1;


        middle_bg = UICreate.createUISprite(content, "titleBg6", 184.5f, 16f);
        middle_bg.name = "middle_bg";
        middle_bg.SetDimensions(308, 33);
        middle_bg.depth = 1;

        money = UICreate.createUISprite(content, "money_0", 158f, -165f);
        money.name = "money";
        money.SetDimensions(36, 39);
        money.depth = 2;

        line1 = UICreate.createUISprite(content, "cutoffRule", 184.5f, -120f);
        line1.name = "line1";
        line1.SetDimensions(284, 3);
        line1.depth = 2;

        line2 = UICreate.createUISprite(content, "cutoffRule", 184.5f, -315f);
        line2.name = "line2";
        line2.SetDimensions(284, 3);
        line2.depth = 2;

        line3 = UICreate.createUISprite(content, "cutoffRule", 184.5f, -408f);
        line3.name = "line3";
        line3.SetDimensions(284, 3);
        line3.depth = 2;

        // Labels are created empty; setData supplies their text.
        lbl_title = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_title.pivot = UIWidget.Pivot.Center;
        lbl_title.transform.localPosition = new Vector3(184.5f, 16f);
        lbl_title.gameObject.name = "title";
        lbl_title.depth = 2;
        lbl_title.effectStyle = UILabel.Effect.Outline8;
        lbl_title.effectColor = new Color(147f / 255.0f, 45f / 255.0f, 205f / 255.0f);

        lbl_exchange_title = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_exchange_title.pivot = UIWidget.Pivot.Center;
        lbl_exchange_title.transform.localPosition = new Vector3(184.5f, -20f);
        lbl_exchange_title.gameObject.name = "exchange_title";
        lbl_exchange_title.effectStyle = UILabel.Effect.None;
        lbl_exchange_title.depth = 2;

        lbl_current_exp = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_current_exp.transform.localPosition = new Vector3(40f, -44f);
        lbl_current_exp.gameObject.name = "current_exp";
        lbl_current_exp.effectStyle = UILabel.Effect.None;
        lbl_current_exp.depth = 2;

        lbl_current_behaviour = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_current_behaviour.transform.localPosition = new Vector3(40f, -70f);
        lbl_current_behaviour.gameObject.name = "current_behaviour";
        lbl_current_behaviour.effectStyle = UILabel.Effect.None;
        lbl_current_behaviour.depth = 2;

        lbl_exchange = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_exchange.transform.localPosition = new Vector3(184.5f, -102f);
        lbl_exchange.pivot = UIWidget.Pivot.Center;
        lbl_exchange.gameObject.name = "exchange";
        lbl_exchange.effectStyle = UILabel.Effect.None;
        lbl_exchange.depth = 2;

        lbl_exp_to_behaviour = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_exp_to_behaviour.pivot = UIWidget.Pivot.Left;
        lbl_exp_to_behaviour.transform.localPosition = new Vector3(45f, -130f);
        lbl_exp_to_behaviour.gameObject.name = "exp_to_behaviour";
        lbl_exp_to_behaviour.effectStyle = UILabel.Effect.None;
        lbl_exp_to_behaviour.depth = 2;

        lbl_need_money = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_need_money.pivot = UIWidget.Pivot.Left;
        lbl_need_money.transform.localPosition = new Vector3(45f, -157f);
        lbl_need_money.gameObject.name = "need_money";
        lbl_need_money.effectStyle = UILabel.Effect.None;
        lbl_need_money.depth = 2;

        btn_exchange = UICreate.createButton(content, LanUtil.getValue(107521), 184, -215, 125, 54, 22);
        btn_exchange.gameObject.name = "btn_exchange";
        btn_exchange.setDepth(2);
        btn_exchange.onClick = ClickExchange;
        btn_exchange.effectStyle(UILabel.Effect.Outline8, new Color(15f / 255.0f, 67f / 255.0f, 94f / 255.0f, 255f / 255.0f));

        lbl_last_num = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_last_num.pivot = UIWidget.Pivot.Center;
        lbl_last_num.transform.localPosition = new Vector3(184.5f, -257f);
        lbl_last_num.gameObject.name = "last_num";
        lbl_last_num.effectStyle = UILabel.Effect.None;
        lbl_last_num.depth = 2;

        lbl_buy_title = UICreate.createLabel(content, "", 0, 0, 100, 30, 20);
        lbl_buy_title.pivot = UIWidget.Pivot.Center;
        lbl_buy_title.transform.localPosition = new Vector3(184.5f, -300f);
        lbl_buy_title.gameObject.name = "buy_title";
        lbl_buy_title.effectStyle = UILabel.Effect.Outline8;
        lbl_buy_title.effectColor = new Color(52f / 255.0f, 18f / 255.0f, 0f / 255.0f);
        lbl_buy_title.applyGradient = true;
        lbl_buy_title.gradientTop = new Color(254f / 255.0f, 250f / 255.0f, 148f / 255.0f);
        lbl_buy_title.gradientBottom = new Color(254f / 255.0f, 174f / 255.0f, 91f / 255.0f);
        lbl_buy_title.depth = 2;

        // Sent last, once every label exists, because setData writes into these labels.
        AppFacade.getInstance().SendNotification("sEnterExchange");
    }

    public void ClickExchange(GameObject go)
    {
        AppFacade.getInstance().SendNotification("sDoExchange");
    }

    public void setData(Proto.Proto51402704 data)
    {
        m_need_exp = data.need_exp;

        lbl_title.text = LanUtil.getValue(107522);
        lbl_exchange_title.text = LanUtil.getValue(107523);
        // Equal values count as enough experience. With need_exp 100 and extra_exp 100, the 107524
        // format is used; with extra_exp 99, the 107525 format is used.
        if (data.need_exp <= data.extra_exp)
        {
            lbl_current_exp.text = string.Format(LanUtil.getValue(107524), data.extra_exp);
        }
        else
        {
            lbl_current_exp.text = string.Format(LanUtil.getValue(107525), data.extra_exp);
        }
        lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526), data.cultivation);
        lbl_exchange.text = LanUtil.getValue(107527);
        lbl_exp_to_behaviour.text = string.Format(LanUtil.getValue(107528), data.need_exp, data.get_cultivation);
        lbl_need_money.text = string.Format(LanUtil.getValue(107529), data.copper);
        lbl_last_num.text = string.Format(LanUtil.getValue(107530), data.left_times);
        lbl_buy_title.text = LanUtil.getValue(107531);
        // Rows are placed at x 80, starting at y -360 and moving 93 down for each entry, so the
        // second row sits at -453.
        for (int i = 0; i < data.Item_list.Count; i++)
        {
            Proto.ProtoMallItem item = data.Item_list[i];
            Color color = Color.red;
            if (i == 1)
            {
                color = Color.yellow;
            }
            Item new_item = new Item(80, -360 - 93 * i, content, item.item_id.ToString(), item.cur_price.ToString(), color);
        }

        // Rows only read gold_num when clicked, so setting it after they are built is enough.
        gold_num =data.gold;   
    }

    public void ShowResult(Proto.Proto51402703 data)
    {
        // Only cultivation, current exp and remaining times are refreshed; the cost and ratio
        // labels keep the values set by setData.
        lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526), data.cultivation);
        if (m_need_exp <= data.extra_exp)
        {
            lbl_current_exp.text = string.Format(LanUtil.getValue(107524), data.extra_exp);
        }
        else
        {
            lbl_current_exp.text = string.Format(LanUtil.getValue(107525), data.extra_exp);
        }
        lbl_last_num.text = string.Format(LanUtil.getValue(107530), data.left_times);
        OperateAlert.getInstance().show(LanUtil.getValue(107533));
    }

    public void ShowBuyResult(Proto.Proto51402705 data)
    {
        // Only flag 1 updates anything; any other flag leaves the window unchanged and shows no
        // message.
        if (data.flag == 1)
        {
            OperateAlert.getInstance().show(string.Format(LanUtil.getValue(107534),data.get_cultivation));
            gold_num = data.gold;
            //刷新界面
            lbl_current_behaviour.text = string.Format(LanUtil.getValue(107526), data.cultivation);
        }
    }

    public override void destroy()
    {
        base.destroy();
        // Sent after the base teardown has run.
        AppFacade.getInstance().SendNotification("sEnterChangeLife");
    }

    static private ExchangeBehaviourWindow instance;
    /// <summary>
    /// On first access, creates a new GameObject carrying this component and then reuses it.
    /// </summary>
    static public ExchangeBehaviourWindow Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject winObject = new GameObject();
                instance = winObject.AddComponent<ExchangeBehaviourWindow>();
            }
            return instance;
        }
    }
}
