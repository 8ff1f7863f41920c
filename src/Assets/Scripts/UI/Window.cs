/*
 * Base class for NGUI windows built on Popup. Start creates or reuses the frame and background,
 * lets the subclass build its UI in OnStart, places the window, then runs OnLaterStart for final
 * layout and depth. The frame is a "frameGo" object with its own UIPanel, holding the title
 * sprite, close button and title label. Both the frame and the "Background" sliced sprite sit
 * beside the window under its parent; they are found by name when present and created otherwise.
 * That is why setLocation moves them with the window and destroy hides them explicitly. Subclass
 * widgets go under the "content" child, and a setSize call made before the background exists is
 * applied later in Update.
 */
using UnityEngine;
using AssemblyCSharp;
/// <summary>
/// NGUI
/// </summary>
public class Window:Popup{

    protected UISlicedSprite bgSprite;
    protected UISprite titleSprite;
    protected Button btnClose;
    /// <summary>
    /// Returns the same button as btnClose.
    /// </summary>
    protected Button btnMaxClose { get { return btnClose; } }
    protected GameObject content;
    protected GameObject imageContain; 
    
    /// <summary>
    /// Added to the background position in setLocation; OnLaterStart sets it to (-28, -12) for the
    /// larger layouts and to zero otherwise.
    /// </summary>
    private Vector2 bgPos = Vector2.zero;
    public bool isStatic = true;
    /// <summary>
    /// Height of the title area; content is shifted down by this amount.
    /// </summary>
    private int titleSpriteHeight = 50;

    protected GameObject frameGo;
    private UIPanel frameUIpanel;
    protected UILabel titlelabel;
    /// <summary>
    /// Set when setSize runs before the background exists; Update then calls changeSize.
    /// </summary>
    private bool isChangeSize;
    //背景和顶框的另一名字
    protected UISlicedSprite er { get { return bgSprite; } }
    protected UISprite casingsTop { get { return titleSprite; } }
    protected UISlicedSprite dragPanel { get { return bgSprite; } }
    protected UISlicedSprite bgCollider { get { return bgSprite; } }
    protected UISlicedSprite background { get { return bgSprite; } }
    protected UISlicedSprite bg { get { return bgSprite; } }
    protected UISlicedSprite widget { get { return bgSprite; } }
    protected UILabel et { get { return titlelabel; } set { titlelabel = value; } }
    // 窗口后面挡住点击的遮罩:PopupUtil 给窗口建的容器上的碰撞框
    protected Collider inputBlocker { get { return transform.parent.GetComponent<BoxCollider>(); } }
    /// <summary>
    /// createChildren must run before OnStart, because subclasses add widgets to content and use
    /// btnClose. OnLaterStart runs after the default setLocation so its layout can replace it.
    /// </summary>
    private void Start() {
        MainWinUtil.startTime = Time.realtimeSinceStartup;
        isModel = false;
        resetReaderQ();
        createChildren();
        OnStart();
        setLocation(-w / 2, h / 2, -10);
        OnLaterStart();
        transform.localScale = Vector3.one;
    }
      
    protected override void OnLaterStart() {
        base.OnLaterStart();
        // Without a frame panel the whole layout step is skipped.
        if (frameUIpanel == null) return;
        frameUIpanel.depth = getParentDepth()+1;
        // Names listed by MainWinUtil and the 1038 by 598 size get the offset layout. For w 1038
        // and h 598 this gives setLocation(-505, 324) and puts the close button at (974, -72).
        if (MainWinUtil.isContainExpPanel(gameObject.name)) {
            bgPos = new Vector2(-28,-12);
            btnClose.transform.localPosition = new Vector3(w - 64, -72, -0.01f);
            setLocation(-w / 2+54, h / 2+25, -10);
        }
        else if (w == 1038 && h == 598) {
            bgPos = new Vector2(-28, -12);
            btnClose.transform.localPosition = new Vector3(w - 64, -72, -0.01f);
            setLocation(-w / 2+14, h / 2+25, -10);
        }
        else {
            bgPos = Vector2.zero;
            setLocation(-w / 2, h / 2, -10);
            btnClose.transform.localPosition = new Vector3(w - 15, 0, -0.01f);
        }  

        // The frame panel depth ends at parent+4: it is set to parent+1 above, then
        // setCloseBtnDepth adds 2 to parent+2.
        setCloseBtnDepth(getParentDepth()+2);
        if (btnClose != null && btnClose.gameObject.activeSelf) {
            // Records the visible close button in NewBieUtil.closeBtn.
            NewBieUtil.closeBtn = btnClose;
        }
        // Hides the title bar sprite; the title label gets moduleName only for the 1038 by 598
        // size.
        titleSprite.gameObject.SetActive(false);
        if (!string.IsNullOrEmpty(moduleName) && w == 1038 && h == 598) {
            titlelabel.text = moduleName;
        }
    }
    public override void show() {
        base.show();
        setCloseBtnDepth(getParentDepth()+2);
    }
    /// <summary>
    /// Reapplies size and layout and reactivates the background that destroy deactivates; used when
    /// a window is shown again.
    /// </summary>
    public void refreshBg() {
        setSize(w, h);     
        OnLaterStart();
        if (bgSprite != null) bgSprite.gameObject.SetActive(true);
    }

    /// <summary>
    /// Turning the background off and on again makes Unity run its OnDisable and OnEnable.
    /// </summary>
    public void _refreshBg() {
        if (bgSprite != null) {
            bgSprite.gameObject.SetActive(false);
            bgSprite.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The frame panel gets d plus 2, while the close button and title sprite depths are set to the
    /// fixed values 2 and 1.
    /// </summary>
    public void setCloseBtnDepth(int d) {
        if (frameUIpanel != null) {
            frameUIpanel.depth = d + 2;
        }
        if (btnClose != null) {
            btnClose.setDepth(2);
        }
        if (titleSprite != null) {
            titleSprite.depth = 1;
        }              
    }

    protected virtual void OnStart() {
    }

    protected virtual void OnUpdate() {
    }

    protected void createChildren() {
        GameObject go = gameObject;
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		gameObject.transform.localPosition = Vector3.zero;

        // Frame pieces already under the parent are reused by child name; otherwise they are built
        // there. The else branch also reads the parent, so the window needs a parent at this
        // point.
        if(go.transform.parent != null && gameObject.transform.parent.FindChild("frameGo") != null)
        {
            frameGo = gameObject.transform.parent.FindChild("frameGo").gameObject;
            frameUIpanel = frameGo.GetComponent<UIPanel>();
            titleSprite = frameGo.transform.FindChild("titleSprite").gameObject.GetComponent<UISprite>();
            btnClose = frameGo.transform.FindChild("closeButton").gameObject.GetComponent<Button>();
            titlelabel = frameGo.transform.FindChild("titleLabel").gameObject.GetComponent<UILabel>();
        }else{
            
            // Created under the window's parent rather than the window itself, which is why
            // setLocation and destroy handle it separately.
            frameGo = UICreate.createGameObject(go.transform.parent.gameObject, 0, 0, 0);
            frameGo.transform.localPosition = new Vector3(0, 0, -2);
            frameGo.name = "frameGo";
            frameUIpanel = frameGo.AddComponent<UIPanel>();           


            titleSprite = NGUITools.AddWidget<UISprite>(frameGo);
            titleSprite.type = UISprite.Type.Sliced;        
            titleSprite.name = "titleSprite";
            titleSprite.depth = 0;
            titleSprite.atlas = MyUISettings.atlas;
            titleSprite.spriteName = "titleBg4";
            titleSprite.transform.localScale = new Vector3(1f, 1f, 1f);
            titleSprite.SetDimensions(w, 50);

            btnClose = UICreate.createButton(frameGo, "", 0, 0, 125, 54, 22);
           
            btnClose.gameObject.name = "closeButton";
            btnClose.setSize(57, 57);
            btnClose.isClickSound = true;
            btnClose.styleName = "closeButton";


            titlelabel = UICreate.createLabel(frameGo, "", 0, 0, 100, 30, 20);
            titlelabel.name = "titleLabel";
            titlelabel.spacingX = 4;
            titlelabel.color = new Color32 (245, 229, 229, 255);
            titlelabel.fontSize = 32;
            titlelabel.pivot = UIWidget.Pivot.Left;
            titlelabel.effectStyle = UILabel.Effect.Outline;
            titlelabel.transform.localPosition = new Vector3(120, -54);
            titlelabel.depth = 2;
        }

            // Runs for both new and reused frames, so a close button hidden by an earlier destroy
            // is shown again and wired to this window's onClose.
            btnClose.setNormalState();
            btnClose.gameObject.SetActive(true);
            btnClose.transform.localPosition = new Vector3(w - 10, -20, -0.01f);

            btnClose.onClick = onClose;

        content = new GameObject("content");
        content.layer = go.layer;
        content.transform.parent = go.transform;
        // The content origin sits titleSpriteHeight (50) below the window's top-left.
        content.transform.localPosition = new Vector3(0, -titleSpriteHeight,0);
        content.transform.localScale = new Vector3(1, 1, 1);

          
        imageContain = UICreate.createGameObject(this.gameObject, 0,0, 0);
        imageContain.name = "bgImagePanel";
        imageContain.transform.localPosition = new Vector3(0, 0, 0.3f);
        imageContain.transform.localScale = Vector3.one;

        // Same reuse-by-name for the background. A new one gets depth -2 and a top-left pivot, so
        // its position lines up with the window's top-left corner.
        if (go.transform.parent != null && gameObject.transform.parent.FindChild("Background") != null)
        {
            bgSprite = gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        }else{
            bgSprite = NGUITools.AddWidget<UISlicedSprite>(go.transform.parent.gameObject);
            bgSprite.depth = -2;
            bgSprite.pivot = UIWidget.Pivot.TopLeft;
            bgSprite.name = "Background";
        }

        bgSprite.atlas = MyUISettings.atlas2;
        bgSprite.spriteName = "window_bg";
        bgSprite.gameObject.SetActive(true);

        // UIDragObject makes the window draggable by moving its own transform, with the drag
        // effect turned off.
        UIDragObject uiDragObj = gameObject.AddComponent<UIDragObject>();
        uiDragObj.target = gameObject.transform;
        uiDragObj.dragEffect = UIDragObject.DragEffect.None;

    }

    public void setWidgetsAreStatic(bool isSta) {
    }

    /// <summary>
    /// Sizes are cast to int, so fractions are truncated. If the background is not built yet, the
    /// resize waits for Update through isChangeSize.
    /// </summary>
    public void setSize(float w, float h) {
        this.w = (int)w;
        this.h = (int)h;
        if (bgSprite != null)
            changeSize();
        else {
            isChangeSize = true;
        }

    }

    public virtual void setLocation(float x, float y, float z = -10) {
        transform.localPosition = new Vector3(x, y, z);
        if (bgSprite != null)
            bgSprite.transform.localPosition = new Vector3(x + bgPos.x, y + bgPos.y, z);
        if (frameGo != null)
        {
            // The frame keeps z -2 whatever z is passed.
            frameGo.transform.localPosition = new Vector3(x, y, -2);
        }
    }

    public void SetBGLocation(float x, float y, float z = -10) {
        if (bgSprite != null)
            bgSprite.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Uses the first of atlas, atlas2 and atlas3 that contains the sprite. If none does, the atlas
    /// stays as it was but the sprite name is still set.
    /// </summary>
    public void setBGStyle(string name) {
        if (bgSprite != null) {
            if (MyUISettings.atlas.GetSprite(name) != null)
                bgSprite.atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(name) != null)
                bgSprite.atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(name) != null)
                bgSprite.atlas = MyUISettings.atlas3;
            bgSprite.spriteName = name;
        }
    }

    public void setCloseBtnStyle(string name) {
        if (btnClose != null) {
            if (MyUISettings.atlas.GetSprite(name) != null)
                btnClose.atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(name) != null)
                btnClose.atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(name) != null)
                btnClose.atlas = MyUISettings.atlas3;
            btnClose.styleName = name;
        }
    }

    /// <summary>
    /// Uses btnClose, bgSprite and titleSprite, so it is only reached after createChildren. The
    /// title bar spans the full width, centered 10 right of the middle at y -60.
    /// </summary>
    protected void changeSize() {
        btnClose.transform.localPosition = new Vector3(w - 10, -20, -0.01f);      
        bgSprite.SetDimensions(w,h);
        titleSprite.transform.localPosition = new Vector3(w / 2 + 10, -60, 0);
        titleSprite.SetDimensions(w,50);
        isChangeSize = false;
    }

    /// <summary>
    /// Closing is blocked while NewBieUtil.isCanOperationWin is false, but the click sound plays
    /// either way.
    /// </summary>
    public virtual void onClose(GameObject gameobject) {
        if (NewBieUtil.isCanOperationWin) {
            destroy();
        }
        AudioUtil.playClickBtnSound();
    }

    /// <summary>
    /// The frame and background live outside this GameObject under the shared parent, so they are
    /// hidden here by hand after base.destroy.
    /// </summary>
    public override void destroy() {
        MainWinUtil.closeWin(gameObject.name);
        base.destroy();
        if (titleSprite != null) titleSprite.gameObject.SetActive(false);
        if (btnClose != null) btnClose.gameObject.SetActive(false);
        if (bgSprite != null) bgSprite.gameObject.SetActive(false);
        if (titlelabel != null) titlelabel.text = "";
    }

    public GameObject GetBg() {
        if (bgSprite != null)
            return bgSprite.gameObject;
        else
            return null;
    }

    /// <summary>
    /// Public and virtual; an override must call the base version to keep the deferred resize and
    /// OnUpdate running.
    /// </summary>
    public virtual void Update() {
        if (isChangeSize) {
            changeSize();
        }
        OnUpdate();
    }


}
