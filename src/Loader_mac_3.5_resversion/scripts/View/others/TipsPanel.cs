/*
 * Shows a scrollable tip popup with an optional title and a body of text. ShowWindow opens the
 * window and stores the text, size, font size, position and colour flag. OnStart and InitUI later
 * read those fields to build the labels and a clipped, draggable text area. A click on the parent
 * object closes the popup, and destroy clears the labels and strings before the next showing.
 */
using UnityEngine;

public class TipsPanel : Window
{

    private UILabel titleLabel;
    private UILabel infoLabel;
    private string titleStr;
    private string contentStr;
    private UIEventListener listener;
    /// <summary>
    /// Cached by getInstance and kept across destroy(), so later calls return the same object; the
    /// `as` cast leaves it null if the window ShowWin returns is not a TipsPanel.
    /// </summary>
    private static TipsPanel instance = null;
    private int width;
    private int height;
    private int fontSize;
    private Vector3 location;

    /// <summary>
    /// When true (ShowWindow's default), InitUI draws the body text black with no effect, which
    /// overrides effectStyle.
    /// </summary>
    private bool isNeedColor;

    /// <summary>
    /// Applies to one showing only: InitUI copies it onto the body label and then sets it back to
    /// Shadow.
    /// </summary>
    public UILabel.Effect effectStyle=UILabel.Effect.Shadow;

    private UIPanel panel;
    private UIDraggablePanel dragPanel;

 

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
    public static TipsPanel getInstance()
    {
        if (instance == null)
        {
            instance = AssemblyCSharp.ShowWin.getInstance().getWin("TipsPanel") as TipsPanel;
        }
        return instance;
    }


    protected override void OnLaterStart()
    {
        base.OnLaterStart();
        // Both coordinates must be non-zero for the stored location to be used; for example
        // ShowWindow(..., x: 100, y: 0) falls back to the position computed from w and h.
        if (location.x != 0 && location.y != 0)
        {
            setLocation(location.x, location.y, -800);
        }
        else
        {
            setLocation(-w / 2, h / 2, -800);
            btnClose.transform.localPosition = new Vector3(w - 15, 0, -0.01f);
        }
       

    }

    protected override void OnStart()
    {
        base.OnStart();

        btnClose.gameObject.SetActive(false);

        setBGStyle("cellbg1");

        // width and height come from ShowWindow, so ShowWindow must run before the window starts
        // for the requested size to apply.
        setSize(width, height);

        InitUI();
        if (gameObject.transform.parent != null)
        {
            // Clicks are caught on the parent object rather than on the popup itself.
            listener = UIEventListener.Get(gameObject.transform.parent.gameObject);
            listener.onClick = onClick;
        } 

        updateReaderQ(3420);
    }
    

    private void changeZ()
    {
        getParent().transform.localPosition = new Vector3(0, 0, -800);
        CancelInvoke("changeZ");
    }

    
    /// <summary>
    /// Ons the click.
    /// </summary>
    /// <param name="go">Go.</param>
    private void onClick(GameObject go)
    {
        // The handler is removed before closing, so a second click cannot run destroy again.
        listener.onClick = null;
        if (isShow)
        {
            destroy();
        }
    }
    /// <summary>
    /// Inits the UI.
    /// </summary>
    private void InitUI()
    {

        titleLabel = UICreate.createBlackLabel(content, titleStr, 135, 25, 100, 30, 20);
        titleLabel.pivot = UIWidget.Pivot.Center;
        titleLabel.fontSize = 22;
        titleLabel.name = "title";
        titleLabel.transform.localPosition = new Vector3(width / 2, 25);
  

     
        infoLabel = UICreate.createLabel(content, contentStr, 25, 0, width - 30, 30, 20);
        infoLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
        infoLabel.pivot = UIWidget.Pivot.TopLeft;
        infoLabel.effectStyle = effectStyle;
        effectStyle = UILabel.Effect.Shadow;
        infoLabel.alignment = NGUIText.Alignment.Left;

        if (isNeedColor)
        {
            infoLabel.color = Color.black;
            infoLabel.effectStyle = UILabel.Effect.None;
        }

        infoLabel.spacingY = 8;
        infoLabel.fontSize = fontSize;
        infoLabel.name = "InfoLabel";
        infoLabel.width = width - 35;
        // Without a title the body moves up to y 25, into the space the title would use.
        infoLabel.transform.localPosition = new Vector3(25, titleStr == "" ? 25 : 0);

        infoLabel.gameObject.AddComponent<HreflLabel>();
        panel = infoLabel.gameObject.AddComponent<UIPanel>();
        panel.depth = getParentDepth() + 5;
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        // Worked example with height 230 and a title: py = -115 + 35 + 2 = -78 and ph = 230 - 70 =
        // 160. Without a title, py = -115 + 12 + 2 = -101 and ph = 205.
        float py = -height / 2 +  ((titleStr == "" ? 25 : 70) / 2) + 2;
        float ph = height - (titleStr == "" ? 25 : 70);
        // The clip rectangle is centred horizontally on the label's width, so only the rows inside
        // ph stay visible.
        panel.baseClipRegion = new Vector4(infoLabel.width / 2, py, infoLabel.width, ph);
        panel.clipOffset = Vector2.zero;

        dragPanel = infoLabel.gameObject.AddComponent<UIDraggablePanel>();
        dragPanel.scale = Vector3.up;
        // Vertical dragging is switched off when the text already fits in the clip region.
        dragPanel.disableDragIfFits = true;
        infoLabel.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = dragPanel;
    }

    /// <summary>
    /// show() runs first and the fields are set afterwards; they are only read when OnStart and
    /// OnLaterStart build and place the window.
    /// </summary>
    public void ShowWindow(string content, string title = "", int w=350, int h=230, int fontSize=20,int x=0,int y=0, bool isNeedColor=true)
    {
        show();

        titleStr = title;
        contentStr = content;
        width = w;
        height = h;
        this.fontSize = fontSize;
        location = new Vector3(x, y);
        this.isNeedColor = isNeedColor;
    }

    /// <summary>
    /// Destroy this instance.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        if (titleLabel != null)
        {
            titleLabel.text = "";
            titleLabel = null;
        }
        if (infoLabel != null)
        {
            infoLabel.text = "";
            infoLabel = null;
        }
        // width, height, fontSize, location and isNeedColor are not reset here; each ShowWindow
        // call overwrites them.
        titleStr = "";
        w = 350;
        h = 230;
        contentStr = "";
    }
}
