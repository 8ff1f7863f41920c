/*
 * Shows a singleton popup with a pay button, a background board, an image, artwork for the card
 * type and three labels. OnStart builds everything, then sets z to -700 and calls
 * updateReaderQ(3410). getInstance creates the GameObject and component on first use. showWindow
 * shows the window and records type, and destroy releases both image widgets before the base
 * teardown.
 */
using UnityEngine;
using AssemblyCSharp;


public class CardEndTip : Window
{

    public static CardEndTip instance;

    /// <summary>
    /// Indexed by type: 0 gives "special_card" and 1 gives "extreme_card"; any other value is out
    /// of range for this array.
    /// </summary>
    string[] cardName = new string[] { "special_card", "extreme_card" };

    int type; //0:sp 1:ec

    Button pay;
    UISprite bb;
    SimpleBg women;
    UIAtlasSimpleBg typeword;
    UILabel lblName, lblContent, lblTips;
    
    protected override void OnStart()
    {
        setBGStyle("cellbg1");
        initUI();
        //top 3410
        z = -700;
        updateReaderQ(3410);

    }

    void initUI()
    {
        setSize(528, 251);

        pay = UICreate.createButton(gameObject, LanUtil.getValue(102520), 363, -187, 125, 54, 22);
        pay.setSize(125, 58);
        pay.setDepth(2);
        // Clicking pay sends "menuOpen" to open PayWindow.
        pay.onClick = delegate(GameObject go)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow"));
        };

        bb = UICreate.createUISprite(gameObject, "defaultBaseboard5", 264f, -119f);
        bb.SetDimensions(495, 200);
        bb.depth = 1;

        women = UICreate.createSimpleBg(gameObject, UrlManager.GetImagesPath("others/exitTipsBg.png"),
                        40, -95, 350, 296, 0);
        women.depth = 2;
        // cardName[type] is read when initUI runs, so the artwork follows whatever type held when
        // OnStart ran.
        typeword = UICreate.createUIAtlasSimpleBg(gameObject, UrlManager.ModuleAtlasPath("fund", cardName[type], "uiatlas"),
                365, -72, 1, 1);
        typeword.depth = 2;

        lblName = UICreate.createLabel(gameObject, LanUtil.getValue(102521) + "[ffbb00]" + PlayerData.getInstance().data.nickname + "[-]" , 154, -41, 100, 30, 20);
        lblName.effectStyle = UILabel.Effect.None;
        lblName.depth = 2;

        lblContent = UICreate.createLabel(gameObject, LanUtil.getValue(102522), 0, 0, 100, 30, 20);
        lblContent.pivot = UIWidget.Pivot.TopLeft;
        lblContent.transform.localPosition = new Vector3(192, -63);
        lblContent.overflowMethod = UILabel.Overflow.ClampContent;
        lblContent.SetDimensions(304, 138);
        lblContent.spacingY = 4;
        lblContent.effectStyle = UILabel.Effect.None;
        lblContent.depth = 2;

        lblTips = UICreate.createLabel(gameObject, LanUtil.getValue(102523), 156, -229, 100, 30, 20);
        lblTips.fontSize = 16;
        lblTips.effectStyle = UILabel.Effect.None;
        lblTips.depth = 1;
    }

    /// <summary>
    /// type is assigned after show() returns.
    /// </summary>
    public void showWindow(int type)
    {
        show();
        this.type = type;
    }

    /// <summary>
    /// Each widget is released and then nulled, so a second destroy call skips it.
    /// </summary>
    public override void destroy()
    {
        if (women != null)
        {
            women.Unload();
            women = null;
        }
        if (typeword != null)
        {
            typeword.Clean();
            typeword = null;
        }
        base.destroy();
    }

    /// <summary>
    /// instance is assigned only here; the GameObject is named "CardEndTip".
    /// </summary>
    public static CardEndTip getInstance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject();
            instance = go.AddComponent<CardEndTip>();
            go.name = "CardEndTip";
        }
        return instance;
    }
}
