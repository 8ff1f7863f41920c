/*
 * Singleton alert and confirm dialog driven mostly by static settings. A caller adjusts statics
 * such as cancelEnable, okBtnLeft, txtHeight or OK_STR, then calls showWindow with the text,
 * callbacks and size. initUI, run from OnStart, builds the labels, the decorated board and the
 * buttons from those values. OnLaterStart then positions the window and gives it a new popup
 * depth. Without an OK callback the dialog closes itself on a one-second repeating timer. destroy
 * may run the pending close callback, then restores the static settings to their defaults for the
 * next alert.
 */
using UnityEngine;
using AssemblyCSharp;
public class MyAlert : Window {    
    /// <summary>
    /// Static, so the reference outlives a single alert; showWindow writes new text into it
    /// directly when it is non-null.
    /// </summary>
    private static UILabel desLabel;
    public static string OK_STR=LanUtil.getValue(101210);
    public static string CANCEL_STR=LanUtil.getValue(101211);
    public static int spaceY = 0;
    public static int buttonWidth = 85;
    public static bool showClose = true;
    /// <summary>
    /// 文本大小 106
    /// </summary>
    public static int txtHeight = 106;

    /// <summary>
    /// 文本y偏移 0
    /// </summary>
    public static int txtYOffset = 0;
    public static NGUIText.Alignment align = NGUIText.Alignment.Center;
    private static string descString = "";
    private static string titleStr = "";
    /// <summary>
    /// initUI shows okBtn only when this is non-null, and showWindow starts the auto-close timer
    /// only when it is null.
    /// </summary>
    public static ConfirmCallback callback;
    /// <summary>
    /// Run by the cancel button. destroy also runs it when the dialog closes another way while
    /// CANCEL_STR still holds the default text. The OK button clears it first, so it is not run
    /// after a confirm.
    /// </summary>
    public static ConfirmCallback closeBack;
    /// <summary>
    /// Zero makes OnLaterStart use 3460; showWindow overwrites this only with a non-zero argument.
    /// </summary>
    private int ReaderQValue = 0; 
    private static MyAlert instance;
    public static bool isWinShow = false;

    private UILabel titlelabel;
    /// <summary>
    /// This field, titleSprite and titlelabel hide the same-named Window members. Inside this class
    /// bgSprite is therefore the inner decorated board, not the frame background that setBGStyle
    /// changes.
    /// </summary>
    private UISprite bgSprite;
    private UISprite titleSprite;
    
    private UISprite flowBoard1;
    private UISprite flowBoard2;
    private UISprite flowBoard3;
    private UISprite flowBoard4;
    private UISprite flowBoard5;  

    private Button okBtn;
    public static bool cancelEnable = false;
    public static bool okBtnLeft = true;
    private bool _isColor;
    private int fontSize;
    //自动关闭时间
    public int closeTime = 8;
    
    protected override void OnStart() {
        if(string.IsNullOrEmpty(OK_STR)) OK_STR = LanUtil.getValue(101210);
        if(string.IsNullOrEmpty(CANCEL_STR)) CANCEL_STR = LanUtil.getValue(101211);
        initUI();
        setBGStyle("cellbg1");
    }


    private void initUI() {
        // showClose is read only here, so it must be set before a new instance runs Start.
        btnClose.gameObject.SetActive(showClose);
        gameObject.name = "myAlert";
        setSize(w, h);
        if (!_isColor)
            desLabel = UICreate.createNormalLabel(content, "label", 0, 0, 100, 30, 20);
        else {
            desLabel = UICreate.createLabel(content, "label", 0, 0, 100, 30, 20);
            desLabel.effectStyle = UILabel.Effect.None;
        }
        desLabel.gameObject.AddComponent<HreflLabel>();
        desLabel.text = descString;
        desLabel.name = "desLabel";

        desLabel.pivot = UIWidget.Pivot.Center;
        desLabel.alignment = align;
        desLabel.fontSize = fontSize;
        desLabel.multiLine = true;
        desLabel.spacingY = spaceY;
        desLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
        desLabel.SetDimensions(w-65, txtHeight);

        // A dialog of height 200 puts the text at y -55 and any other height at -70, then
        // txtYOffset shifts it. With the default h 277 and offset 0 the label sits at y -70.
        desLabel.transform.localPosition = new Vector3(w / 2, (h==200 ? -55:-70) + txtYOffset, 0);


        titlelabel= UICreate.createLabel(content, "", 150, 23, 100, 30, 20);
        titlelabel.name = "Titlelabel";
        titlelabel.fontSize = 26;
        titlelabel.text = titleStr;
        titlelabel.pivot = UIWidget.Pivot.Center;
        titlelabel.alignment = NGUIText.Alignment.Center;
        titlelabel.transform.localPosition = new Vector3(w / 2, -4, 0);
        titlelabel.effectStyle = UILabel.Effect.None;
        titleSprite = UICreate.createUISprite(content, "titleBg6", w / 2, -4, null, null);
        titleSprite.SetDimensions(350, 36);
        titleSprite.depth = 1;
        // The title bar background appears only when a non-empty title was passed.
        titleSprite.gameObject.SetActive(titleStr != "");

        //背景
        bgSprite = UICreate.createUISprite(content, "defaultBoard1", w/2, -65, null, null);
        bgSprite.SetDimensions(w - 40, 162);


        // The ornaments are children of the board, positioned from its half width and height.
        // Negative scales mirror the sprite for each corner, and the 6-unit offsets push the
        // larger ones slightly past the board edge.
        flowBoard5 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flowBoard5.SetDimensions(84, 46);
        flowBoard5.transform.localScale = new Vector2(-1, -1);
        flowBoard5.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard5.depth = bgSprite.depth;
        flowBoard5.transform.localPosition = new Vector2(bgSprite.width/2- flowBoard5.width/2+6, bgSprite.height/2- flowBoard5.height/2+6 );

        flowBoard4 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flowBoard4.SetDimensions(84, 46);
        flowBoard4.transform.localScale = new Vector2(-1, 1);
        flowBoard4.transform.localEulerAngles = new Vector3(0, 0, -140);
        flowBoard4.depth = bgSprite.depth;
        flowBoard4.transform.localPosition = new Vector2(bgSprite.width / 2 - flowBoard4.width / 2 +6, bgSprite.height / - 2 + flowBoard4.height / 2-6);


        flowBoard3 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate0", 0, 0, null, null);
        flowBoard3.SetDimensions(84, 46);
        flowBoard3.transform.localEulerAngles = new Vector3(0, 0, 140);
        flowBoard3.depth = bgSprite.depth;
        flowBoard3.transform.localPosition = new Vector2(bgSprite.width / - 2 + flowBoard3.width / 2-6, bgSprite.height / - 2 + flowBoard3.height / 2-6);

        flowBoard2 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0, null, null);
        flowBoard2.SetDimensions(32, 25);
        flowBoard2.depth = bgSprite.depth;
        flowBoard2.transform.localPosition = new Vector2(bgSprite.width / 2 - flowBoard2.width / 2, bgSprite.height / -2 + flowBoard2.height / 2);



        flowBoard1 = UICreate.createUISprite(bgSprite.gameObject, "flowerDecorate1", 0, 0, null, null);
        flowBoard1.SetDimensions(32, 25);
        flowBoard1.transform.localScale = new Vector2(-1, -1);
        flowBoard1.depth = bgSprite.depth;
        flowBoard1.transform.localPosition = new Vector2(bgSprite.width / -2 + flowBoard1.width / 2, bgSprite.height / 2 - flowBoard1.height / 2);


        okBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        okBtn.setText(OK_STR);
        okBtn.setLocation(w/2, -179, -10);
        okBtn.setSize(104, 50);
        okBtn.isClickSound = true;
        okBtn.onClick = onBtnClick;
        // No callback means no OK button, so the dialog is closed by X, cancel or the countdown.
        okBtn.gameObject.SetActive(callback != null);
        okBtn.spaceX = 0;        

        Button cancelBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
        cancelBtn.setText(CANCEL_STR);
        cancelBtn.setLocation(w / 2, -179, -10);
        cancelBtn.setSize(104, 50);
        cancelBtn.isClickSound = true;
        cancelBtn.onClick = onCancelBtnClick;
        cancelBtn.gameObject.SetActive(cancelEnable);
        cancelBtn.spaceX = 0;
        // Both buttons start at w/2. When cancel is shown they split to the quarter points: w 478
        // gives x 119 and 358, and okBtnLeft decides which side OK takes.
        if (cancelEnable) {
            if (okBtnLeft) {
                okBtn.setLocation(w / 4, -179, -10);
                cancelBtn.setLocation(w * 3 / 4, -179, -10);
            }
            else {
                okBtn.setLocation(w * 3 / 4, -179, -10);
                cancelBtn.setLocation(w / 4, -179, -10);
            }
        }

        // During the "tips_ok" guide step the guide highlights OK and the step ends immediately;
        // the other step checked below highlights OK without ending.
        if (NewBieUtil.IsGuiding("tips_ok")) {
            NewBieUtil.ShowGuiding(okBtn, NewBieUtil.callBack, 1, 0.01f);
            NewBieUtil.GuideOver();
        }

        if (NewBieUtil.IsGuiding(60400.ToString())) {
            NewBieUtil.ShowGuiding(okBtn, NewBieUtil.callBack, 1, 0.01f);
        }
    }

    protected override void OnLaterStart() {
        base.OnLaterStart();
        if (ReaderQValue == 0) {
            updateReaderQ(3460);
        } else {
            updateReaderQ(ReaderQValue);
        }
      
        setPanelLocation(new Vector3(0, 0, -150));
        // Overrides the z -10 placement that Window.Start applied before this hook.
        setLocation(-w / 2, h / 2, -400);
        z = -500;
        okBtn.updateLabelZ(0);
        // The parent gets a new depth from PopupUtil. The close button frame panel ends seven
        // above it: for a parent depth of 20, it is passed 25 and gets 27.
        setParentDepth(PopupUtil.getNewDepth());
        setCloseBtnDepth(getParentDepth() + 5);
    }

    public void showWindow(string desc, ConfirmCallback _callback = null,string title="",ConfirmCallback _closeBack = null, int ReaderQValue=0,bool isColor =false, int fontsize = 24, int w = 478, int h = 277) {
        // show() runs before the fields below are assigned. For a newly added component Unity
        // calls Start later, so initUI still sees these values, including w and h.
        show();

        if (ReaderQValue != 0) {
            this.ReaderQValue = ReaderQValue;
        }

        isWinShow = true;
        callback = _callback;
        closeBack = _closeBack;
        descString = desc;
        _isColor = isColor;
        titleStr = title;
        fontSize = fontsize;
        if(desLabel!=null) desLabel.text = descString;
        if (titlelabel != null) titlelabel.text = titleStr;
        if (_callback == null) {
            // First tick after 1 second, then one per second. With closeTime 8 the ninth tick
            // reaches -1 and destroys the dialog, about 9 seconds after showWindow. The IsInvoking
            // check prevents a second timer when showWindow is called again.
            if (closeTime > 0 && !IsInvoking("CloseCountDown"))
                InvokeRepeating("CloseCountDown", 1.0f, 1.0f);
        }
        this.h = h;
        this.w = w;
    }

    private void CloseCountDown() {        
        if ((--closeTime) < 0) {
            if (IsInvoking("CloseCountDown")) CancelInvoke("CloseCountDown");
            destroy();
        }
    }

    private void onBtnClick(GameObject gameObject) {
        // Cleared before the callback so destroy does not also run the close callback after a
        // confirm.
        closeBack = null;
        if (callback != null) {
            callback();
        }
        destroy();
    }



    private void onCancelBtnClick(GameObject gameObject) {
        if (closeBack != null) {
            closeBack();
            // Nulled after running so destroy does not call it a second time.
            closeBack = null;
        }
        destroy();
    }

    public override void destroy() {
        // This guard makes a repeated destroy do nothing, so callbacks and resets run once per
        // showing.
        if (!isShow) return;
        if (closeBack != null)
        {
            // On X or timeout the close callback fires only while the cancel label is the default
            // text. A caller that set a custom CANCEL_STR gets it only from the cancel button
            // itself.
            if (CANCEL_STR == LanUtil.getValue(101211))
            {
                closeBack();
            }            
        }
        closeTime = 8;
        // Stops the auto-close timer together with any other pending Invoke on this component.
        CancelInvoke();
        spaceY = 0;
        buttonWidth = 85;
        isWinShow = false;
        showClose = true;
        align = NGUIText.Alignment.Center;
        OK_STR = LanUtil.getValue(101210);
        CANCEL_STR = LanUtil.getValue(101211);
        cancelEnable = false;
        okBtnLeft = true;
        txtHeight = 106;
        txtYOffset = 0;
        if (desLabel != null) desLabel.text = "";
        descString = "";
        if (titlelabel != null) titlelabel.text = "";
        titleStr = "";
        callback = null;
        closeBack = null;

        // Ends a "tips_ok" guide step that is still active when the dialog closes.
        if (NewBieUtil.IsGuiding("tips_ok"))
        {
            NewBieUtil.GuideOver();
        }
        base.destroy();       
    }

    /// <summary>
    /// Lazily creates the alert on a new GameObject named myAlert when no instance is held.
    /// </summary>
    public static MyAlert getInstance() {    
        if (instance == null) {
            GameObject go = new GameObject();
            instance = go.AddComponent<MyAlert>();
            go.name = "myAlert";            
        }
        return instance;
    }


    /// <summary>
    /// Parameterless callback type used for both the confirm and the close action.
    /// </summary>
    public delegate void ConfirmCallback();
}
