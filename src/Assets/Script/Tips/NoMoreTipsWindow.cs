/*
 * Shows one shared confirmation popup that can remember, for each string id, that the user asked
 * not to be asked again. Callers go through the static showPopup. It either runs the OK callback
 * at once when tipsDic2 holds true for the id, or creates or reuses the single window and stores
 * the text, title, checkbox caption and callbacks in static fields. init builds the widgets from
 * those statics, and showPopup also writes into widgets that already exist, so the values reach
 * the screen either way. Both buttons end in destroy, which puts the static options back to their
 * defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoMoreTipsWindow : Window {

    private static NoMoreTipsWindow instance;

    protected static Button _btnCancel;

    protected static Button _btnOk;

    private static UILabel _txtInfo;

    private static CheckBox _checkBox;

    private static bool _boxShow;

    protected static OKCallback _okCallBack;

    protected static CancelCallback2 _cancelCallBack;

    /// <summary>
    /// Read only when init builds the cancel button, and reset to false by destroy, so a caller
    /// sets it before showPopup whenever a popup should offer cancel.
    /// </summary>
    public static bool canCancel = false;

    /// <summary>
    /// Maps a tip id to whether the user chose to skip it. True makes showPopup call the OK
    /// callback without showing anything, while a missing key or false shows the popup.
    /// </summary>
    public static Dictionary<string, bool> tipsDic2 = new Dictionary<string, bool>();

    private static string currID = "";

    private static string des = "";

    /// <summary>
    /// Checkbox caption. A caption passed to showPopup lasts until destroy restores this default.
    /// </summary>
    private static string boxStr = LanUtil.getValue("100205");

    private static string titleStr = "";

    /// <summary>
    /// Ids for showPopup and tipsDic2; the string value, not the constant name, is the dictionary
    /// key.
    /// </summary>
    public const string PLANEATTAINEDSOUL = "planeAttainedSoul";

    public const string INTENSIFY_EQUIP = "intensifyEquip";
    public const string OnKeyIntensify = "OnKeyIntensify";

    public const string INHERIT_EQUIP = "InheritEquip";

    public const string WASH_EQUIP = "washEquip";

    public const string VOLUME_WASH_EQUIP = "volumeWashEquip";

    public const string DIVINE_NOTICE = "divineNotice";

    public const string WORLD_MINI_MAP = "worldMiniMap";

    public const string SKILL_PET_BOOK = "skillPetBook";

    public const string WELFARE_EXPRESTORE = "welfareExpRestore";

    public const string FACTION_WAR_EXIT_SCENE = "factionWarExitScene";

    public const string FUBEN_REVEIVE = "bubenReveive";

    public const string PK_MODE = "pkMode";

    public const string DIVINE_REFRESH = "divineRefresh";

    public const string PACK_COPPER_NOT_ENOUGH = "pack_copper_not_enough";

    public const string SACRIFICE_BIND_GOLD_NOTENOUGH = "SacrificeBindGoldNotEnough";

    public const string WINGLVLUP = "WingLvlUp";

    public const string TRIAL_TASK = "TrialTask";

    public const string MASTERPIECE = "masterpiece";

    public const string AREA_LEFTTIME = "arealefttime";

    public const string AREA_COOLTIME = "cooltime";

    public const string TALISMAN_UPGRADE = "talismanUpgrade";

    public const string TALISMAN_SOUL = "talismanSoul";

    private static UILabel titlelabel;

    /// <summary>
    /// Setting this also shows or hides the checkbox when it already exists; before that, init
    /// applies the stored value. destroy sets it back to true.
    /// </summary>
    public static bool boxShow {
        get {
            return _boxShow;
        }

        set {
            _boxShow = value;
            if (_checkBox != null) _checkBox.gameObject.SetActive(_boxShow);
        }
    }

    // 初始化宽高，背景
    protected override void OnStart() {
        z = -100;
        base.name = "NoMoreTipsWindow";
        setSize(350, 220);
        setBGStyle("cellbg1");

        init();
        isDispose = false;
    }

    protected override void OnLaterStart() {
        base.OnLaterStart();
        updateReaderQ(3460);
        // Offsets by half the width and height to centre the window; show repeats this every time
        // the window is shown.
        setLocation(-w / 2, h / 2, -400);
        btnClose.transform.localPosition = new Vector3(335, -10, -0.01f);
    }

    // 窗口上的内容
    private void init() {
        _txtInfo = UICreate.createBlackLabel(content, "label", 0, 0, 100, 30, 20);
        _txtInfo.text = des;
        _txtInfo.name = "_txtInfoLabel";
        _txtInfo.pivot = UIWidget.Pivot.Center;
        _txtInfo.alignment = NGUIText.Alignment.Center;
        _txtInfo.fontSize = 22;
        _txtInfo.multiLine = true;
        // ShrinkContent fits long text inside the 310 by 100 box set below by shrinking the font
        // instead of growing the label.
        _txtInfo.overflowMethod = UILabel.Overflow.ShrinkContent;
        _txtInfo.spacingY = 15;
        _txtInfo.SetDimensions(310, 100);
        _txtInfo.transform.localPosition = new Vector3(175, -48, 0);

        _checkBox = UICreate.createCheckBox(content, "checkbox", 0, 0);
        _checkBox.setLocation(52, -85, 0);
        _checkBox.transform.localScale = new Vector3(120, 22, 0);
        _checkBox.setText(boxStr);
        _checkBox.gameObject.SetActive(_boxShow);

        // 取消按钮
        _btnCancel = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        _btnCancel.setText(LanUtil.getValue("100204"));
        _btnCancel.setLocation(240, -133, -10);
        _btnCancel.setSize(104, 52);
        _btnCancel.isClickSound = true;
        _btnCancel.onClick = onBtnCancel;
        // Cancel visibility is taken from canCancel only here, when the widgets are first built.
        _btnCancel.gameObject.SetActive(canCancel);

        // 确定按钮
        _btnOk = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        _btnOk.setText(LanUtil.getValue("100203"));
        _btnOk.setLocation(175, -125, -10);
        _btnOk.setSize(104, 52);
        _btnOk.isClickSound = true;
        _btnOk.onClick = onBtnOk;

        titlelabel = UICreate.createBlackLabel(content, "", 175, 20, 100, 30, 20);
        titlelabel.fontSize = 24;
        titlelabel.name = "Titlelabel";
        titlelabel.text = titleStr;
        titlelabel.pivot = UIWidget.Pivot.Center;
        titlelabel.alignment = NGUIText.Alignment.Center;
        titlelabel.transform.localPosition = new Vector3(175, 20, 0);
    }

    // 取消按钮的点击事件
    private void onBtnCancel(GameObject gameObject) {
        if (_cancelCallBack != null) {
            _cancelCallBack();
        }
        destroy();
    }

    // 确定按钮的点击事件
    private void onBtnOk(GameObject gameObject) {
        // 保存不再提示复选框的选中状态
        if (_okCallBack != null) {
            // Stored only when an OK callback exists. An unchecked box writes false, which turns
            // the tip back on for this id.
            tipsDic2[currID] = _checkBox.Selected;
            _okCallBack();
        }

        destroy();
    }
    /// <summary>
    /// 显示面板
    /// id:提示类型，用于记录不再提示
    /// str:显示的文字
    /// </summary>
    public static void showPopup(string id, string str, OKCallback okFunction, CancelCallback2 cancelFunction = null, string checkBoxStr = null, string title = "") {
        bool tart = false;
        // A stored true skips the popup entirely: okFunction runs at once and no text, callback or
        // window is touched. For example, after OK with the box checked for "washEquip", the next
        // showPopup("washEquip", ...) just calls okFunction.
        if (tipsDic2.TryGetValue(id, out tart) && tart == true) {
            okFunction();
            return;
        }
        // 没有就重新创建
        if (instance == null) {
            GameObject popupobj = new GameObject();
            instance = popupobj.AddComponent<NoMoreTipsWindow>();
            popupobj.name = "NoMoreTipsWindow";
        }

        // The window is shown before the text and callbacks are stored; each value below is either
        // copied into a widget that exists now or picked up later by init.
        instance.callShow();

        des = str;
        titleStr = title;
        if (_txtInfo != null) _txtInfo.text = des;
        // A null checkBoxStr keeps the current caption.
        if (checkBoxStr != null)
            boxStr = checkBoxStr;
        if (_checkBox != null)
            _checkBox.setText(boxStr);
        _okCallBack = okFunction;
        _cancelCallBack = cancelFunction;
        // onBtnOk saves the checkbox under currID, so a second showPopup before OK moves the saved
        // choice to the newer id.
        currID = id;

        if (titlelabel != null)
            titlelabel.text = titleStr;
    }

    public void callShow() {
        show();
    }

    public override void show() {
        base.show();
        setLocation(-w / 2, h / 2, -400);
    }

    public void setDesText(string str) {
        // Sets the checkbox caption without updating boxStr, so a later showPopup writes boxStr
        // back over it.
        _checkBox.setText(str);
    }

    public override void destroy() {
        // Resets boxShow, canCancel, the checkbox state, both callbacks and the caption, so the
        // next popup starts from defaults before the GameObject of instance is destroyed.
        boxShow = true;
        canCancel = false;
        _checkBox.Selected = false;
        _okCallBack = null;
        _cancelCallBack = null;
        boxStr = LanUtil.getValue("100205");
        Destroy(instance.gameObject);
        base.destroy();
    }

    public delegate void CancelCallback2();

    public delegate void OKCallback();
}
