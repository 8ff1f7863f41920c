/*
 * Shows a modal dialog with a message and one or two buttons above the top camera. Show destroys
 * any open dialog, creates a new TipDialog and stores the text, button labels and callbacks in the
 * new instance. Unity runs Start later, so Start builds the layout from values that are already
 * set. A click on any element that routes to OnButtonClick runs the matching callback, resets
 * style and destroys the dialog. The static fields instance, type and style hold state across
 * dialogs; style must be set before Start runs for the alternate layout to apply.
 */
using UnityEngine;

public class TipDialog : MonoBehaviour {
    public const int WIN_UPDATE_RESOURCE_BG = 1;
    public const int WIN_UPDATE_RESOURCE = 2;

    /// <summary>
    /// Size of the background sprite. DIALOG_H also gives the starting height of the message label.
    /// </summary>
    private const int DIALOG_W = 515;
    private const int DIALOG_H = 307;
    private static TipDialog instance;
    private UISprite dialogBg;
    private UILabel tipLbl;

    private Button btn1;
    private Button btn2;

    private VoidCallback btnCallBack1;
    private VoidCallback btnCallBack2;

    private string dialogTip;
    private string btnLabel1;
    private string btnLabel2;
    /// <summary>
    /// Set from Show's t argument; it is only stored here.
    /// </summary>
    public static int type;
    /// <summary>
    /// 按钮的数量，为2时才创建第二个按钮
    /// </summary>
    private int btnNum = 0;

    /// <summary>
    /// Created only when style is 1.
    /// </summary>
    private UISprite btnClose;

    // Use this for initialization
    void Start() {
        name = "TipDialog";
        UIPanel panel = gameObject.AddComponent<UIPanel>();
        panel.depth = 1500;
        panel.renderQueue = UIPanel.RenderQueue.StartAt;
        panel.startingRenderQueue = 3510;
        // A collider the size of the screen on the dialog object, so touches anywhere on screen
        // reach the dialog rather than what lies behind it.
        BoxCollider cil = gameObject.AddComponent<BoxCollider>();
        cil.size = new Vector3(Screen.width, Screen.height, 1);

        dialogBg = UICreate.createUISprite(gameObject, "cellbg1", 0, 0, null, MyUISettings.atlasAutoUpdate);
        dialogBg.SetDimensions(DIALOG_W, DIALOG_H);
        dialogBg.depth = 0;

        UISprite title = UICreate.createUISprite(gameObject, "titleBg3", 0, 116, null, MyUISettings.atlasAutoUpdate);
        title.depth = 1;
        title.SetDimensions(300, 36);
        groupSprite scrolling = UICreate.creategroupSprite(gameObject, "defaultBaseboard2", 0, 12, 481, 161, 1, 2, 32, 25, MyUISettings.atlasAutoUpdate);
        scrolling.transform.localScale = Vector3.one;
        UISprite flower1 = UICreate.createUISprite(scrolling.gameObject, "flowerDecorate0", 204.5f, 63.5f, null, MyUISettings.atlasAutoUpdate);
        flower1.transform.localScale = new Vector2(1, -1);
        flower1.depth = 1;
        UISprite flower2 = UICreate.createUISprite(scrolling.gameObject, "flowerDecorate0", 204.5f, -63.5f, null, MyUISettings.atlasAutoUpdate);
        flower2.transform.localScale = new Vector2(1, -1);
        flower2.depth = 1;
        flower2.transform.Rotate(new Vector3(0, 0, 45));
        UISprite flower3 = UICreate.createUISprite(scrolling.gameObject, "flowerDecorate0", -204.5f, -63.5f, null, MyUISettings.atlasAutoUpdate);
        flower3.transform.localScale = new Vector2(-1, -1);
        flower3.depth = 1;
        flower3.transform.Rotate(new Vector3(0, 0, -45));

        UILabel label = UICreate.createColorLabel(gameObject, Lang.getValue("107479"), -50, 116, 150, 30, 20);
        label.fontSize = 24;
        label.depth = 2;
        label.effectStyle = UILabel.Effect.Outline;
        label.effectColor = new Color(52f / 255, 18f / 255, 0);
        label.gradientTop = new Color(254f / 255, 248f / 255, 146f / 255);
        label.gradientBottom = new Color(254f / 255, 174f / 255, 91f / 255);
        // When no bitmap font is set, the dynamic font falls back from HeitiFont to assetFont; the
        // message label and setFont repeat this pattern.
        if (label.bitmapFont == null)
        {
            if (MyUISettings.HeitiFont != null)
            {
                label.ambigiousFont = MyUISettings.HeitiFont;
            }
            else
            {
                label.ambigiousFont = MyUISettings.assetFont;
            }
        }

        // Child panel that soft-clips to the 481 × 161 region of the group sprite, drawn two
        // depths above the dialog panel. The dragon sprite is clipped to that frame.
        UIPanel scrollingPanel = NGUITools.AddChild<UIPanel>(scrolling.gameObject);
        scrollingPanel.clipping = UIDrawCall.Clipping.SoftClip;
        scrollingPanel.baseClipRegion = new Vector4(0, 0, 481, 161);
        scrollingPanel.depth = panel.depth + 2;
        UISprite dragon = UICreate.createUISprite(scrollingPanel.gameObject, "flowerDragon", -180f, -22f, null, MyUISettings.atlasAutoUpdate);
        dragon.transform.localScale = new Vector3(-1, 1, 1);
        dragon.depth = 1;

        // dialogTip was set by Show before Start ran.
        tipLbl = UICreate.createLabel(gameObject, dialogTip, 0, 0, 100, 30, 20);
        tipLbl.pivot = UIWidget.Pivot.Top;
        tipLbl.SetDimensions(435, DIALOG_H);
        // Width stays at 435 while the height grows with the text. The top pivot at y = 48 makes
        // longer messages extend downward.
        tipLbl.overflowMethod = UILabel.Overflow.ResizeHeight;
        tipLbl.fontSize = 22;
        tipLbl.spacingY = 5;
        tipLbl.transform.localPosition = new Vector3(0, 48, 0);
        tipLbl.depth = 1;
        tipLbl.effectStyle = UILabel.Effect.Outline;
        tipLbl.effectColor = new Color(52f / 255, 17f / 255, 31f / 255);
        if (tipLbl.bitmapFont == null)
        {
            if (MyUISettings.HeitiFont != null)
            {
                tipLbl.ambigiousFont = MyUISettings.HeitiFont;
            }
            else
            {
                tipLbl.ambigiousFont = MyUISettings.assetFont;
            }
        }

        // With two buttons, btn1 sits at x = -70 and btn2 at x = 70; with one button, btn1 is
        // centred at 0.
        int x = btnNum == 2 ? -70 : 0;

        btn1 = UICreate.createButton(gameObject, btnLabel1, 0, 0, 125, 54, 22);
        btn1.name = "Button1";
        btn1.transform.localPosition = new Vector3(x, -105, 0);
        btn1.setDepth(2);
        btn1.onClick = OnButtonClick;
        btn1.atlas = MyUISettings.atlasAutoUpdate;

        if (btnNum == 2)
        {
            btn2 = UICreate.createButton(gameObject, btnLabel2, 0, 0, 125, 54, 22);
            btn2.onClick = OnButtonClick;
            btn2.name = "Button2";
            btn2.setDepth(2);
            btn2.transform.localPosition = new Vector3(-x, -105, 0);
            btn2.atlas = MyUISettings.atlasAutoUpdate;
        }
        // In style 1 the message moves up, a close sprite goes in the top-right corner and both
        // buttons are moved with setLocation.
        if (style == 1)
        {
            tipLbl.transform.localPosition = new Vector3(0, 80, 0);
            btnClose = UICreate.createUISprite(gameObject, "close_press", 257, 153, OnButtonClick, MyUISettings.atlasAutoUpdate);
            btnClose.gameObject.name = "close";
            btnClose.depth = 2;
            btn1.setLocation(0, -10, -10);
            if (btn2 != null)
            {
                btn2.setLocation(0, -80, -10);
            }
        }
        // Button labels may not exist right after creation, so setFont is retried every 0.1
        // seconds.
        InvokeRepeating("setFont", 0.1f, 0.1f);
    }

    void setFont()
    {
        if (btn1 != null && btn1.label != null)
        {
            if (btn1.label.bitmapFont == null)
            {
                if (MyUISettings.HeitiFont != null)
                {
                    btn1.label.ambigiousFont = MyUISettings.HeitiFont;
                }
                else
                {
                    btn1.label.ambigiousFont = MyUISettings.assetFont;
                }
            }
            // Repeating stops as soon as btn1's label exists; btn2 is handled only within that
            // same call.
            CancelInvoke("setFont");
        }
        if (btn2 != null && btn2.label != null)
        {
            if (btn2.label.bitmapFont == null)
            {
                if (MyUISettings.HeitiFont != null)
                {
                    btn2.label.ambigiousFont = MyUISettings.HeitiFont;
                }
                else
                {
                    btn2.label.ambigiousFont = MyUISettings.assetFont;
                }
            }
        }
    }

    private void OnButtonClick(GameObject go)
    {
        AssemblyCSharp.AudioUtil.playClickBtnSound();
        // Dispatch goes by object name. The close sprite is named "close" and falls to default, so
        // it only dismisses the dialog.
        switch (go.name)
        {
            case "Button1":
                if (btnCallBack1 != null)
                    btnCallBack1();
                break;
            case "Button2":
                if (btnCallBack2 != null)
                    btnCallBack2();
                break;
            default:
                break;
        }

        // Each click clears style and closes the dialog, whichever element was hit.
        style = 0;
        destory();
    }

    public static void Show(string tip, VoidCallback btnCallBack1, VoidCallback btnCallBack2 = null, string btnLbl1 = "Sure", string btnLbl2 = "Cancel",int btnNum = 0,int t = 0)
    {
        // Only the default placeholder texts are swapped for localized strings, so passing "Sure"
        // or "Cancel" on purpose also gets translated.
        if(btnLbl1=="Sure")
            btnLbl1 = Lang.getValue("10008");
        if(btnLbl2 == "Cancel")
            btnLbl2 = Lang.getValue("10016");
        ActivityIndicatorPrefab.Hide();
        // Any open dialog is removed first, so at most one TipDialog exists through this class.
        destory();
        instance = UICreate.create<TipDialog>(DataUtils.TopCamera);
        instance.gameObject.transform.localPosition = new Vector3(0, 0, -500);
        instance.dialogTip = tip;
        instance.btnLabel1 = btnLbl1;
        instance.btnLabel2 = btnLbl2;
        instance.btnCallBack1 = btnCallBack1;
        instance.btnCallBack2 = btnCallBack2;
        type = t;
        // A second callback alone is enough to show two buttons. Otherwise btnNum stays 0 and one
        // button is built.
        if (btnCallBack2 != null || btnNum == 2)
            instance.btnNum = 2;
    }

    public static bool IsOpen()
    {
        return instance != null;
    }

    /// <summary>
    /// Read in Start, so it must be set before the new dialog's first frame; OnButtonClick resets
    /// it to 0.
    /// </summary>
    public static int style = 0;

    /// <summary>
    /// Does nothing when no dialog is open; otherwise it destroys the dialog and clears the
    /// reference so IsOpen returns false.
    /// </summary>
    public static void destory()
    {
        if (instance != null)
        {
            GameObject.Destroy(instance.gameObject);
            instance = null;
        }
    }
}
