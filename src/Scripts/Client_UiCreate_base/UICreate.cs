/*
 * A static factory for NGUI user interface pieces such as labels, sprites, buttons, inputs,
 * sliders, lists and windows. Most methods make a GameObject under the parent `p`, copy the
 * parent's layer, attach one component, apply a fixed font, colour, size and position, and return
 * that component. There are two ways objects get created: `new GameObject()`, or
 * `createGameObject`, which instantiates the `testGameObject` resource prefab and resets its local
 * transform. `create<T>` joins that path with `AddComponent`. Sprite creation looks up names in up
 * to three `MyUISettings` atlases and falls back to `black_bg`. Number effects are reused through
 * `PoolManager` rather than always instantiated and destroyed.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class UICreate
{
    //bool初始化是否出错
    private static bool isErrorIcon=false;

    /// <summary>
    /// A 4×2 table of integer pairs, so the valid row indexes are 0 to 3, which covers both
    /// `MoneyType` codes (0 and 3).
    /// </summary>
    public static int[,] moneyIconSize = new int[,] { { 19, 19 }, { 19, 19 }, { 17, 20 }, { 21, 15 } };
    public class MoneyType { public const int bindCopper = 0, gold = 3; }	// createMoneyLabel 的货币图标

    public UICreate()
    {

    }

    /// <summary>
    /// Applies an outline effect through the button's `effectStyle` call. Each channel is divided
    /// by 255 to map 0–255 byte values into Unity's 0–1 float range, and alpha is 255/255f, which
    /// is 1 (fully opaque).
    /// </summary>
    public static void addButtonShadow(Button btn)
    {
        btn.effectStyle(UILabel.Effect.Outline, new UnityEngine.Color(96f / 255f, 36f / 255f, 0, 255/255f));
    }

    /// <summary>
    /// Gives a label a black drop shadow. `createLabel` and `createBrownLabel` call it, so every
    /// label they build gets this shadow.
    /// </summary>
    public static void addlabelShadow(UILabel lbl)
    {
        lbl.effectStyle = UILabel.Effect.Shadow;
        lbl.effectColor = new Color(0, 0, 0,255);
    }

    /// <summary>
    /// Builds a centred, underlined label on top of `createLabel`'s defaults. Its text is wrapped
    /// in NGUI's `[u]`…`[-]` markup, and it can optionally be made clickable.
    /// </summary>
    public static UILabel createHyLabel(GameObject p, string lab = "label", float x = 0, float y = 0, UIEventListener.VoidDelegate onClick = null)
    {
        UILabel lab1 = createLabel(p, "label");
        // Takes the next free depth under `p`, so the label draws above the widgets already there
        // instead of at `createLabel`'s depth of 1.
        lab1.depth = NGUITools.CalculateNextDepth(p);
        lab1.name = "tipLabel";
        lab1.text = "[u]" + lab + "[-]";
        lab1.alignment = NGUIText.Alignment.Center;
        lab1.pivot = UIWidget.Pivot.Center;
        lab1.transform.localPosition = new Vector3(x, y);

        if (onClick != null)
        {
            // The collider is centred at zero because the pivot was just set to Center. Its size
            // is the widget size at this moment, which is 100×30 from `createLabel`'s defaults
            // unless NGUI has already resized it.
            BoxCollider c = lab1.gameObject.AddComponent<BoxCollider>();
            c.center = Vector3.zero;
            c.size = new Vector3(lab1.width, lab1.height, 0);
            UIEventListener id = UIEventListener.Get(lab1.gameObject);
            id.onClick = onClick;
        }


        return lab1;
    }

    /// <summary>
    /// White-to-orange gradient label with a black shadow. The pivot is Left and the overflow mode
    /// is ResizeFreely, so the widget grows to fit its text, starting at (x, y) and extending to
    /// the right.
    /// </summary>
    public static UILabel createColorLabel(GameObject p, string lab = "label", int x = 0, int y = 0,  int w = 100, int h = 30, int fontSize =20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;

        l.color = Color.white;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        l.effectStyle = UILabel.Effect.Shadow;
        l.effectColor = new Color32(0, 0, 0, 255);
        l.applyGradient = true;
        l.gradientTop = new Color32(255, 255, 255, 255);
        l.gradientBottom = new Color32(255, 183, 43, 255);
        l.fontSize = fontSize;
        l.SetDimensions(w, h);
        l.transform.localPosition = new Vector3(x, y, 0);
        return l;

    }
    /**红色字体  大号字体*/
    public static UILabel createColorRedLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize = 26)
    {
        // Uses the same layout as `createColorLabel`, but with an outline effect and a default
        // font size of 26. It turns the gradient on without assigning its top or bottom colours.
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;
        l.color = Color.white;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        l.effectStyle = UILabel.Effect.Outline;
        l.effectColor = new Color32(136, 82, 124, 255);
        l.applyGradient = true;
        l.fontSize = fontSize;
        l.SetDimensions(w, h);
        l.transform.localPosition = new Vector3(x, y, 0);
        return l;
    }

    /// <summary>
    /// A plain dark label with no shadow or outline. Its colour is given as 0–255 channel values
    /// divided by 255.
    /// </summary>
    public static UILabel createBlackLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize = 20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;
        l.color = new Color(26 / 255f, 37 / 255f, 27 / 255f);
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        l.fontSize = fontSize;
        l.SetDimensions(w, h);
        l.transform.localPosition = new Vector3(x, y, 0);
        return l;
    }

    /// <summary>
    /// Makes a clickable underlined label with an outline and a gradient. A collider and an
    /// `UIEventListener` are added even when `onClick` is null, so the label still blocks clicks.
    /// </summary>
    public static UILabel CreateUnderlineLabel(GameObject p, string lab = "label", int x = 0, int y = 0, UIEventListener.VoidDelegate onClick = null, int w = 100, int h = 30, int fontSize = 20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = "[u]" + lab + "[-]";
        l.depth = 3;
        l.effectStyle = UILabel.Effect.Outline;
        l.effectColor = new Color32(64, 17, 36, 255);
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod =  UILabel.Overflow.ResizeFreely;
        l.applyGradient = true;
        l.gradientTop = new Color32(255, 210, 153, 255);
        l.gradientBottom = new Color32(255, 194, 18, 255);
        l.SetDimensions(w,h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y,0);

        // `printedSize` is read after the font size is set so it reflects the final text. The
        // pivot is Left, so the text runs from x = 0 to x = printedSize.x, which is why the centre
        // is half that. For example, 120 px of printed text gives a centre of 60 and a height of
        // fontSize + 10 (30 at size 20).
        BoxCollider id = l.gameObject.AddComponent<BoxCollider>();
        id.center = new Vector3(l.printedSize.x/2, 0, 0);
        id.size = new Vector3(l.printedSize.x, fontSize + 10, 0);
        UIEventListener c = l.gameObject.AddComponent<UIEventListener>();
        // The handler is only assigned when one is given. Otherwise the listener keeps whatever
        // `onClick` it already had.
        if (onClick != null) c.onClick = onClick;

        return l;
    }

    /// <summary>
    /// Wraps the text in an NGUI inline colour tag, closed by `[-]`, while the widget tint stays
    /// white.
    /// </summary>
    public static UILabel createSpLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize =20 )
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text ="[1e0f00]"+ lab + "[-]";
        l.color = Color.white;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        l.SetDimensions(w, h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y);
        return l;
    }

    /// <summary>
    /// Only the last assignment of text, colour and localScale takes effect: `lab`, white and
    /// `Vector3.one`. The outline colour and the spacing (4 horizontal, 1 vertical) remain. No
    /// overflow method is set here.
    /// </summary>
    public static UILabel createButtonLabel(GameObject p, string lab="", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize=20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.name = "label";
        l.text = "button";
        l.effectStyle = UILabel.Effect.Outline;
        l.effectColor = new Color32(15, 67, 94, 255);
        l.transform.localScale = FontConfig.normal_size;
        l.color = new Color32(255, 253, 234, 255); ;
        l.spacingY = 1;
        l.spacingX = 4;
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;
        l.color = Color.white;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.transform.localScale = Vector3.one;
        l.SetDimensions(w, h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y);
        return l;
    }

    /// <summary>
    /// The base label that the others copy. It uses the Heiti bitmap font, white text, depth 1 and
    /// a Left pivot, grows freely to fit its text, and gets a shadow from `addlabelShadow`.
    /// `createHyLabel` and `CreateTipLabel` both start from it.
    /// </summary>
    public static UILabel createLabel(GameObject p,string lab="label",int x=0,int y=0,int w=100,int h=30,int fontSize=20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;        
        l.color = Color.white ;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        addlabelShadow(l);
        l.SetDimensions(w,h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y);
        return l;
    }

    public static UILabel createBrownLabel(GameObject p, string lab="label", int x=0, int y=0, int w=100, int h=30, int fontSize=20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;
        l.color = new Color32(42, 31, 19,255);
        l.depth = 1;
        l.pivot = UIWidget.Pivot.Left;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ResizeFreely;
        addlabelShadow(l);
        l.SetDimensions(w, h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y);
        return l;
    }

    /// <summary>
    /// Differs from the other labels by using a TopLeft pivot and ShrinkContent overflow. Text that
    /// does not fit the w×h box is scaled down rather than the widget being enlarged, so (x, y) is
    /// the box's top-left corner.
    /// </summary>
    public static UILabel createNormalLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize = 20)
    {
        GameObject go = createGameObject(p, x, y);
        UILabel l = go.AddComponent<UILabel>();
        l.bitmapFont = MyUISettings.HeitiFont;
        l.text = lab;
        l.color = Color.white;
        l.depth = 1;
        l.pivot = UIWidget.Pivot.TopLeft;
        l.keepCrispWhenShrunk = UILabel.Crispness.Never;
        l.transform.localScale = Vector3.one;
        l.overflowMethod = UILabel.Overflow.ShrinkContent;
        l.SetDimensions(w, h);
        l.fontSize = fontSize;
        l.transform.localPosition = new Vector3(x, y);
        return l;
    }

    /// <summary>
    /// Creates a bare object holding a `UIEffect`, parented to `p` with unit scale. The callback is
    /// stored, the effect `url` is set, and x, y and z are passed to `setLocation`.
    /// </summary>
    public static UIEffect createEffect(GameObject p, string url="", float x = 0, float y = 0, float z = 0,VoidCallback callback=null)
    {
        GameObject go = new GameObject();
        UIEffect e = go.AddComponent<UIEffect>();
		e.callBack = callback;
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localScale = Vector3.one;
        e.url = url;
        e.setLocation(x, y, z);
        return e;
    }

    /// <summary>
    /// Creates a `SimpleBg` named "bg". The size is applied before the url. Width and height
    /// default to 0, so a caller normally passes a size.
    /// </summary>
    public static SimpleBg createSimpleBg(GameObject p, string url="",int x=0,int y=0,int w=0,int h=0,float z = 0)
    {
        GameObject go = new GameObject();
        SimpleBg sb = go.AddComponent<SimpleBg>();
        go.name = "bg";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        sb.setSize(w, h);
        sb.Url = url;
        sb.setLocation(x, y, z);
        return sb;
    }

    /// <summary>
    /// Configures a `groupSprite`. The atlas is assigned first, then size, scale, background name
    /// and location, and finally the flower width and height (default 32×25), the flower type and
    /// the layout type.
    /// </summary>
    public static groupSprite creategroupSprite(GameObject p, string url = "", int x = 0, int y = 0, int w = 0, int h = 0, int type=1, int flow =0,int fw=32,int fh=25, UIAtlas atlas = null)
    {
        GameObject go = new GameObject();
        groupSprite sb = go.AddComponent<groupSprite>();
        sb.Atlas = atlas;
        go.name = "bg";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        sb.setSize(w, h);
        go.transform.localScale = new Vector2(1, 1);
        sb.bgName = url;
        sb.setLocation(x, y, 0);
        sb.flowerh = fh;
        sb.flowerw = fw;
        sb.flowerType = flow;
        sb.type = type;
        return sb;
    }


    public static UIAtlasSimpleBg createUIAtlasSimpleBg(GameObject p, string url = "", int x = 0, int y = 0, int w = 1, int h = 1, float z = 0)
    {
        // A size of exactly 1×1, which is the default, means the caller gave no size. In that case
        // `MakePixelPerfect` resizes the sprite to its native pixel size. A call such as w = 1, h
        // = 5 keeps the given size.
        GameObject go = createGameObject(p, x, y, z);
        UIAtlasSimpleBg sb = go.AddComponent<UIAtlasSimpleBg>();
        go.name = "bg";
        sb.setSize(w, h);
        sb.Url = url;
        sb.setLocation(x, y, 0);
        if (w == 1 && h == 1) sb.MakePixelPerfect();
        return sb;
    }

    public static UIAtlasUIFilledSprite createUIAtlasUIFilledSprite(GameObject p, string url = "", int x = 0, int y = 0, int w = 10, int h = 10, float z = 0)
    {
        GameObject go = new GameObject();
        UIAtlasUIFilledSprite sb = go.AddComponent<UIAtlasUIFilledSprite>();
        go.name = "bg";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        sb.setSize(w, h);
        sb.Url = url;
        sb.setLocation(x, y, z);
        return sb;
    }

    /// <summary>
    /// Creates a `Button` under `p` with the given text, size (default 125×54) and font size. It is
    /// placed at z = -10, toward the camera in NGUI's usual setup, so it tends to sit in front of
    /// widgets at z = 0.
    /// </summary>
    public static Button createButton(GameObject p, String lab="button", int x=0,int y=0, int w=125,int h=54,int fontSize=22)
    {
        GameObject go = new GameObject();
        Button b = go.AddComponent<Button>();
        go.name = "mybutton";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        b.setText(lab);
        b.setSize(w, h);
        b.setLocation(x, y, -10);
        b.FontSize = fontSize;
        return b;
    }


    //tabBtn
    public static TabButton createTabButton(GameObject p, String lab = "button", int x = 0, int y = 0, int w = 104, int h = 50)
    {
        // Creates a `TabButton` with the given text and size (default 104×50). It uses the
        // four-argument `setLocation`, passing 0 and -2 after x and y.
        GameObject go = new GameObject();
        TabButton b = go.AddComponent<TabButton>();
        go.name = "myTabbutton";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        b.setText(lab);
        b.setSize(w, h);
        b.setLocation(x, y, 0, -2);
        return b;
    }

    // 货币框  金钱类型（gold，coin 。。。）
    public static MoneyLabel createMoneyLabel(GameObject p, int moneyType, float x = 0, float y = 0, float z = -0.01f)
    {
        // The text starts as "0/0" until the caller supplies amounts. `changeMoney` receives the
        // integer currency code, for example `MoneyType.bindCopper` (0) or `MoneyType.gold` (3).
        GameObject go = new GameObject();
        MoneyLabel md = go.AddComponent<MoneyLabel>();
        go.name = "MoneyLabel";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        md.setText("0/0");
        md.setLocation(x, y, z);
        md.changeMoney(moneyType);
        return md;
    }

    public static CheckBox createCheckBox(GameObject p, String lab="checkbox",int x=0,int y=0)
    {
        // The font size is set to 20 before `setText`, so the text is laid out with that size from
        // the start.
        GameObject go = new GameObject();
        CheckBox b = go.AddComponent<CheckBox>();
        b.fontSize = 20;
        b.setText(lab);
        go.name = "mycheckbox";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return b;
    }

    public static CheckDots createCheckDots(GameObject p, String lab="checkDot", int x=0, int y=0)
    {
        // Creates a `CheckDots` component with its text, parented to `p` at (x, y, 0) with unit
        // scale.
        GameObject go = new GameObject();
        CheckDots b = go.AddComponent<CheckDots>();
        b.setText(lab);
        go.name = "myCheckDot";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return b;
    }

    public static  ProgressBar createProgressBar(GameObject p)
    {
        // Only creates and parents the `ProgressBar`. Position and size are left to the caller.
        GameObject go = new GameObject();
        ProgressBar b = go.AddComponent<ProgressBar>();
        go.name = "myprogressbar";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return b;
    }

    public static UISprite createUISprite(GameObject p,string spriteName, float x=0, float y=0, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
    {
        // `isErrorIcon` is static state shared by every call. It is cleared at the start of each
        // call and set only when the fallback sprite is used, which dims the result below.
        isErrorIcon = false;
       if(atlas == null)
        {
            // With no atlas given, the three shared atlases are searched in order and the first
            // one containing the name wins. If a name exists in both `atlas` and `atlas2`, it
            // comes from `atlas`.
            if (MyUISettings.atlas.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas3;
        }

        // This covers both cases: no atlas had the name, or the caller's own atlas lacks it.
        // Either way the sprite falls back to `black_bg` from the main atlas, which therefore must
        // exist there, or `spriteData` below would be null.
        if (atlas == null || atlas.GetSprite(spriteName) == null)
        {
            Debug.LogError("不存在图标:"+spriteName);
            spriteName = "black_bg";
            atlas = MyUISettings.atlas;
            isErrorIcon = true;
        }

        UISpriteData spriteData = atlas.GetSprite(spriteName);

        GameObject go = createGameObject(p, x, y);
        UISprite sp = go.AddComponent<UISprite>();
        // A sprite with any non-zero border is made Sliced, so it stretches as a nine-slice
        // instead of scaling its edges.
        if (spriteData.borderBottom != 0 || spriteData.borderTop != 0 || spriteData.borderLeft != 0 || spriteData.borderRight != 0)
            sp.type = UISprite.Type.Sliced;
        sp.depth = 0;
        sp.name = spriteName;
        sp.atlas = atlas;
        sp.spriteName = spriteName;
        // Sets the widget to the sprite's native pixel size. The optional collider below copies
        // that size, and `autoResizeBoxCollider` keeps it matched if the widget is resized later.
        sp.MakePixelPerfect();

        if (isErrorIcon)
            sp.alpha = 0.2f;

        if (onClick != null)
        {
            UIEventListener id = UIEventListener.Get(sp.gameObject);
            id.onClick = onClick;
            BoxCollider a = sp.gameObject.AddComponent<BoxCollider>();
            a.size = new Vector3(sp.width, sp.height, 0);
            sp.autoResizeBoxCollider = true;
        }

        return sp;
    }

    /// <summary>
    /// Builds a slider. The track sprite sits on the slider's own object, with a collider so clicks
    /// on the track reach the slider. The foreground widget is 10 px narrower than the track (350 →
    /// 340 by default).
    /// </summary>
    public static UISlider createSlider(GameObject p, int x = 0, int y = 0, int w= 350, int h= 10, float percent=0,string bgSpriteName="sliderBg",string thumbSpriteName="sliderThumb")
    {

        UISlider a = create<UISlider>(p, x, y);
        a.transform.gameObject.layer = p.layer;
        a.name = "slider";

        UISprite back = a.gameObject.AddComponent<UISprite>();
        back.atlas = MyUISettings.atlas;
        back.spriteName= bgSpriteName;
        back.type = UISprite.Type.Sliced;



   
        back.SetDimensions(w, h);
        NGUITools.AddWidgetCollider(back.gameObject);

  

        a.foregroundWidget = create<UIWidget>(a.gameObject);
        a.foregroundWidget.SetDimensions(w - 10, h);
        a.foregroundWidget.depth = 1;

        // The thumb goes through `createUISprite`, so an unknown thumb name still yields the faint
        // `black_bg` fallback. It gets its own collider so it can be dragged.
        UISprite thumb = createUISprite(a.gameObject, thumbSpriteName);
        thumb.depth = 1;

        NGUITools.AddWidgetCollider(thumb.gameObject);

        a.backgroundWidget = back;
        a.thumb = thumb.transform;

        // The value is assigned last, once the background, foreground and thumb are all wired, so
        // the first update positions them from `percent`.
        a.value = percent;

        return a;
    }

    /// <summary>
    /// Creates a `TextInput` named "input". Its size is applied before it is parented, and it is
    /// then placed at (x, y, 0).
    /// </summary>
    public static TextInput createInput(GameObject p, int x = 0, int y = 0, int w=100, int h=30)
    {

        GameObject go = new GameObject();
        TextInput ct= go.AddComponent<TextInput>();
        go.name = "input";
        ct.setSize(w, h);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        ct.setLocation(x, y, 0);
        return ct;
    }

    /// <summary>
    /// Builds an NGUI `UIInput` by hand. The optional background uses the sprite name returned by
    /// `Style.getValue("TextInput", "upSkin")`. Input is limited to 12 bytes, and the child label
    /// is the field's text display.
    /// </summary>
    public static UIInput createUIInput(GameObject p, bool isNeedBG=false,int x = 0, int y = 0, int w = 200, int h = 30)
    {
        GameObject go = new GameObject();
        go.transform.parent = p.transform;
        go.name = "Input";
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(x, y, 0);
        
        if(isNeedBG)
        {
            UISlicedSprite background = NGUITools.AddWidget<UISlicedSprite>(go);
            background.name = "Background";
            background.atlas = MyUISettings.atlas;
            background.spriteName = Style.getValue("TextInput", "upSkin");
            background.pivot = UIWidget.Pivot.TopLeft;
            background.transform.localPosition = Vector3.zero;
        }
    
        UIInput input = go.AddComponent<UIInput>();
        input.maxBytes = 12;
        UILabel text = create<UILabel>(go);
        text.name="label";
        text.transform.localPosition = Vector3.one;
        // Takes the next depth under the parent `p`, not under the new input object, so the text
        // draws above `p`'s existing widgets.
        text.depth = NGUITools.CalculateNextDepth(p);
        input.label = text;
        BoxCollider col = input.gameObject.AddComponent<BoxCollider>();
        // The label's pivot is Left, so the text spans x = 0 to w. The collider is centred at w/2
        // to cover it; for example, w = 200 gives a centre of 100 and a size of 200×30.
        col.center = new Vector3(w / 2, 0, 1);
        col.size = new Vector3(w, h, 1);
        text.font = MyUISettings.font;
        text.pivot = UIWidget.Pivot.Left;
        text.SetDimensions(w, h);
        // The label's final transform is the identity, which overrides the earlier `Vector3.one`
        // position.
        text.transform.localPosition = Vector3.zero;
        text.transform.localScale = Vector3.one;
        text.transform.localEulerAngles = Vector3.zero;

        return input;
    }
   
    public static TextArea createArea(GameObject p, int x = 0, int y = 0,int w=100, int h=30)
    {
        GameObject go = new GameObject();
        TextArea ct = go.AddComponent<TextArea>();
        go.name = "input";
        ct.setSize(w, h);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        ct.setLocation(x, y, 0);
        return ct;
    }
    //泛型不能直接指定脚本
    public static T createWindow<T>() where T:Window
    {
        // Windows are always parented to the shared object from `DataUtils.getWindowUIGo` and take
        // its layer. Callers give no parent.
        GameObject key = DataUtils.getWindowUIGo;
        GameObject go = new GameObject();
        T a = go.AddComponent<T>();
        go.name = a.name;
        go.layer = key.layer;
        go.transform.parent = key.transform;
        return a;
    }

    public static List createList(GameObject p)
    {
        GameObject go = new GameObject();
        List l = go.AddComponent<List>();
        // The list's cell type is set to `ListCell` before the object is parented. Callers wanting
        // another cell type must call `setCell` again.
        l.setCell<ListCell>();
        go.name = "list";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return l;
    }

    public static TileList createTileList(GameObject p, int x=0, int y=0)
    {
        GameObject go = new GameObject();
        TileList l = go.AddComponent<TileList>();
        // Like `createList`, but for a `TileList`, which is also placed at (x, y).
        l.setCell<ListCell>();
        go.name = "list";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        l.setLocation(x, y);
        return l;
    }

    public static TabbedPane createTabbedPane(GameObject p) 
    {
        // Creates a `TabbedPane` named "tabbed" and parents it to `p` with no further setup.
        GameObject go = new GameObject();
        TabbedPane tp = go.AddComponent<TabbedPane>();
        go.name = "tabbed";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return tp;
    }

    public static VerticalTabbedPane createVerTabbedPane(GameObject p)
    {
        // Vertical counterpart of `createTabbedPane`.
        GameObject go = new GameObject();
        VerticalTabbedPane vtp = go.AddComponent<VerticalTabbedPane>();
        go.name = "verTabbed";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return vtp;
    }

    public static Image createImage(GameObject p,  string url, int x=0 , int y=0, int width=50, int height=50)
    {
        // The size is set before the url, so the image is sized when its url is applied. Width and
        // height default to 50×50.
        GameObject go = new GameObject();
        Image i = go.AddComponent<Image>();
        i.setSize(width, height);
        i.Url = url;
        go.name = "img";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        i.setLocation(x, y);
        return i;
    }

    public static UIAtlasImage createUIAtlasImage(GameObject p, string url, int x = 0, int y = 0, int width = 50, int height = 50)
    {
        // Same order of steps as `createImage`, using the atlas-based image component.
        GameObject go = new GameObject();
        UIAtlasImage i = go.AddComponent<UIAtlasImage>();
        i.setSize(width, height);
        i.Url = url;
        go.name = "UIAtlasImage";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        i.setLocation(x, y);
        return i;
    }

    public static UISlicedSprite createImageGrid(GameObject p, float x = 0, float y = 0)
    {
        GameObject go = new GameObject();
        UISlicedSprite imageBg = go.AddComponent<UISlicedSprite>();
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.name = "imageBg";
        go.transform.localScale = Vector3.one;
        imageBg.atlas = MyUISettings.atlas;
        imageBg.spriteName = "single_grid";
        // Uses the grid sprite from the main atlas, with its scale taken from `PackUtil`'s pack
        // background width and height.
        imageBg.transform.localScale = new Vector3(PackUtil.packBgWidth, PackUtil.packBgHeight, 0);
        go.transform.localPosition = new Vector3(x, y, 0);
        imageBg.MakePixelPerfect();

        return imageBg;
    }

    public static UISlicedSprite createMoneyIcon(GameObject p,int type, float x = 0, float y = 0, float z=-0.01f, int depth = 0)
    {
        // The sprite name is built from the currency code. For example, type 3 (`MoneyType.gold`)
        // gives "money_3". Unlike `createUISprite`, nothing checks that the sprite exists in the
        // atlas.
        GameObject go = createGameObject(p, x, y, z);
        UISlicedSprite  icon= go.AddComponent<UISlicedSprite>();
        go.name = "moneyIcon";
        icon.atlas = MyUISettings.atlas;
        icon.spriteName ="money_"+type;
        icon.MakePixelPerfect();
        icon.depth = depth;
        return icon;
    }

    public static   ScrollContainer createScrollContainer(GameObject p)
    {
        GameObject go = new GameObject();
        ScrollContainer sc = go.AddComponent<ScrollContainer>();
        go.name = "container";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return sc;
    }

    public static GameObject createGameObject(GameObject p, float x = 0, float y = 0, float z = 0)
    {
        // Every object made here is a copy of the `testGameObject` prefab loaded from a Resources
        // folder, so that prefab must exist. Without it `Resources.Load` returns null and the
        // instantiation fails.
        GameObject go = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("testGameObject")) as GameObject;
        go.name = "gameObject";
        // A null parent is allowed: the object then stays at the scene root and keeps the prefab's
        // own layer.
        if (p != null)
        {
            go.layer = p.layer;
            go.transform.parent = p.transform;
        }
        // The local rotation, scale and position are reset after parenting, so the object sits at
        // exactly (x, y, z) relative to `p` whatever the prefab's own transform was.
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static CustomButton createCustomButton(GameObject p,string btnName, string normalPath, string clickPath="", string disablePath="", int x = 0, int y = 0,int width=50 ,int height=50)
    {
        // The sprite names for the normal, clicked and disabled states are applied before
        // location, layer and parent are set. Width and height default to 50.
        GameObject go = new GameObject();
        CustomButton a = go.AddComponent<CustomButton>();
        a.setSize(width,height);
        a.setSpriteName(normalPath, clickPath, disablePath);
        a.setLocation(x, y);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        a.name = btnName;
        return a;
    }

    public static AssemblyCSharp.CustomInlayButton createCustomInlayButton(GameObject p, string btnName, string normalPath, string clickPath = "",string disablePath="", int x = 0, int y = 0, UIEventListener.VoidDelegate onClick = null, string atlasName = "MyUISettings",bool neesBold=true)
    {
        GameObject go = new GameObject();
        AssemblyCSharp.CustomInlayButton a = go.AddComponent<AssemblyCSharp.CustomInlayButton>();
        // `needBold` is set before `setSpriteName`, as `createInlayButton` also does, and the
        // button is placed at z = -10. A null `onClick` leaves the button's existing handler as it
        // is.
        a.needBold = neesBold;
        a.setSpriteName(normalPath, clickPath, disablePath,atlasName);
        a.setLocation(x, y, -10f);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        a.name = btnName;
        if(onClick != null)
        {
            a.onClick = onClick;
        }
        return a;
    }

    //------------------------------------添加数字输入框,headName+输入框名字
    public static AssemblyCSharp.NumTextInput CreateNumTextInput(GameObject p, string name, int w, int h, int x, int y, VoidCallback confirmCallBack = null) 
    {
        // The object takes the caller's `name`. `confirmCallBack` is stored on the input and may
        // be null.
        GameObject go = new GameObject();
        AssemblyCSharp.NumTextInput num = go.AddComponent<AssemblyCSharp.NumTextInput>();
        num.setSize(w, h);
        num.setLocation(x, y);
        num.confirmCallBack = confirmCallBack;
        go.name = name;
        go.layer = p.layer;
        go.transform.parent = p.transform;
        return num;
    }

    public static T create<T>(GameObject p, float x = 0, float y = 0, float z = 0)where  T:UnityEngine.Component
    {
       // Generic shortcut used by sliders, inputs, number effects and others. It creates an object
       // through `createGameObject`, so it has the prefab base, the parent's layer and a reset
       // transform, and then adds `T`.
       GameObject go = createGameObject(p, x, y, z);
      T a = go.AddComponent<T>();
        return a;
    }



    //-------------------------------------------------------音量滑动条
    public static VolumeSlider CreateVolume(GameObject p, string lab, string name = "Volume", float x = 0, float y = 0f, float z = 0)
    {
        // Named after `name` and parented to `p`. The label text goes to `SetText` before the
        // object is positioned and given unit scale.
        GameObject go = new GameObject(name);
        go.transform.parent = p.transform;
        VolumeSlider a = go.AddComponent<VolumeSlider>();
        a.SetText(lab);
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = Vector3.one;
        return a;  
    }

    //-------------------------------------音效开关
    public static SoundEffect_button CreateSoundEffect_Icon(GameObject p, string name = "Sound_Effect", float x = 0, float y = 0f, float z = 0)
    {
        // Creates an object with the given name under `p`, adds the sound-effect button component,
        // and places it at (x, y, z) with unit scale.
        GameObject go = new GameObject(name);
        go.transform.parent = p.transform;
        SoundEffect_button a = go.AddComponent<SoundEffect_button>();
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = Vector3.one;
        return a;
    }

    //--------------------添加提示
    public static UILabel CreateTipLabel(GameObject p, string text, int x, int y)
    {
        // Starts from `createLabel`, then sets font size 24 and spacing. The widget is then fitted
        // to the printed text plus 5 px of width; for example, a printed size of 120×24 becomes
        // 125×24.
        UILabel tips = createLabel(p, text, x, y);
        tips.fontSize = 24;
        tips.spacingX = 1;
        tips.SetDimensions(Convert.ToInt32(tips.printedSize.x) + 5, Convert.ToInt32(tips.printedSize.y));
        tips.text = text;
        tips.applyGradient = true;
        tips.pivot = UIWidget.Pivot.Center;
        tips.name = "tipLabel";
        tips.effectStyle = UILabel.Effect.Outline;
        tips.gradientTop = new Color(1f, 0.9f, 0.8f);
        tips.gradientBottom = new Color(1f, 0.7f, 0f);
        // NGUI's pivot setter shifts the transform to keep the widget's corners in place. The
        // position is set again after switching to Center so that (x, y) ends up at the label's
        // centre.
        tips.transform.localPosition = new Vector3(x, y);

        return tips;
    }

    //创建自带图集的btn
    public static AtlasButton createAtlasBtn(GameObject p, string url,string text ,float x, float y, int w, int h) 
    {
        // Built on `createGameObject`, then moved to z = -1. The text and size are set before the
        // url.
        GameObject go = createGameObject(p);
        go.transform.localPosition = new Vector3(x, y, -1);
        AtlasButton atlasBtn = go.AddComponent<AtlasButton>();
        atlasBtn.SetText(text);
        atlasBtn.setSize(w, h);
        atlasBtn.Url = url;
        return atlasBtn;
    }

    #region 动态数字效果
    public static FightNumberEffect createByType(GameObject go, int x = 0, int y = 0)
    {
        // Reuses a pooled effect when one is available. The object is taken out of the pool,
        // reparented to `go`, given the parent's layer and a fresh scale and position, and
        // reactivated. Otherwise a new one is created with `create<T>`.
        FightNumberEffect img = PoolManager.getFromPool<FightNumberEffect>();
        if (img == null)
        {
            img = create<FightNumberEffect>(go, x, y);
        }
        else
        {
            PoolManager.removeOne<FightNumberEffect>(img);
            img.gameObject.layer = go.layer;
            img.transform.parent = go.transform;
            img.transform.localScale = Vector3.one;
            img.transform.localPosition = new Vector3(x, y, 0);
            img.gameObject.SetActive(true);
        }
        return img;
    }

    /// <summary>
    /// 删除并缓存数字特效
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="p"></param>
    /// <returns></returns>
    public static bool destroyByType<T>(MonoBehaviour p)
    {
        // When the pool accepts the object, it is detached and deactivated so `createByType` can
        // reuse it later. When the pool refuses, the object is destroyed and false is returned.
        Type type = typeof(T);
        if (PoolManager.returnToPool<T>(p))
        {
            p.transform.parent = null;
            p.gameObject.SetActive(false);
            return true;
        }
        else
        {
            UnityEngine.Object.Destroy(p.gameObject);
            p = null;
            return false;
        }
    }
    #endregion

    //圆形进度条
    public static UIFilledSprite createUIFilledSprite(GameObject p, string spriteName, float x = 0, float y = 0, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
    {
        // Uses the same three-atlas search as `createUISprite`. Here, though, only a missing atlas
        // triggers the `black_bg` fallback, and no alpha dimming is applied. An atlas passed in by
        // the caller is used as given.
        if (atlas == null)
        {
            if (MyUISettings.atlas.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas;
            else if (MyUISettings.atlas2.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas2;
            else if (MyUISettings.atlas3.GetSprite(spriteName) != null)
                atlas = MyUISettings.atlas3;
        }
        if (atlas == null)
        {
            Debug.LogError("不存在图标:"+spriteName);
            spriteName = "black_bg";
            atlas = MyUISettings.atlas;
        }
        UISpriteData spriteData = atlas.GetSprite(spriteName);
        GameObject go = createGameObject(p, x, y);
        UIFilledSprite sp = go.AddComponent<UIFilledSprite>();
        // The type is always Filled, for example for radial progress, and the object is always
        // named "UIFilledSprite" rather than after the sprite.
        sp.type = UISprite.Type.Filled;
        sp.depth = 0;
        sp.name = "UIFilledSprite";
        sp.atlas = atlas;
        sp.spriteName = spriteName;
        sp.MakePixelPerfect();

        // Same optional click setup as `createUISprite`: the collider matches the pixel-perfect
        // size and resizes with the widget.
        if (onClick != null)
        {
            UIEventListener id = UIEventListener.Get(sp.gameObject);
            id.onClick = onClick;
            BoxCollider a = sp.gameObject.AddComponent<BoxCollider>();
            a.size = new Vector3(sp.width, sp.height, 0);
            sp.autoResizeBoxCollider = true;
        }
        return sp;
    }

    public static UISlicedSprite createSlicedSprite(GameObject p, string spriteName, UIAtlas atlas, float x = 0, float y = 0, float z=-0.01f,int depth=0)
    {

        // The atlas is required here; no lookup or fallback is done. The sprite takes its native
        // size from `MakePixelPerfect`, and depth defaults to 0.
        GameObject go = createGameObject(p, x, y,z);
        UISlicedSprite s = go.AddComponent<UISlicedSprite>();
        s.atlas = atlas;
        s.spriteName = spriteName;
        s.MakePixelPerfect();
        s.transform.localPosition = new Vector3(x, y, z);
        s.depth = depth;
        return s;
    }

    public static UISlicedSprite createUISlicedSprite(GameObject p, string spriteName, UIAtlas atlas, float x = 0, float y = 0, float z = -0.01f, int depth = 0)
    {

        // Same steps as `createSlicedSprite`.
        GameObject go = createGameObject(p, x, y, z);
        UISlicedSprite s = go.AddComponent<UISlicedSprite>();
        s.atlas = atlas;
        s.spriteName = spriteName;
        s.MakePixelPerfect();
        s.transform.localPosition = new Vector3(x, y, z);
        s.depth = depth;
        return s;
    }

    public static InlayButtonForAIFuBen createInlayButton(GameObject p, string btnName, string normalPath, string clickPath, string disablePath, float x, float y, float z, UIEventListener.VoidDelegate onClick = null, string atlasName = "MyUISettings", float scaleValue=1f)
    {
        // `needBold` is always true here. The uniform scale (x and y set to `scaleValue`, z kept
        // at 1) is applied before the sprite names and location.
        GameObject go = new GameObject();
        InlayButtonForAIFuBen a = go.AddComponent<InlayButtonForAIFuBen>();
        a.needBold = true;
        a.setScale(new Vector3(scaleValue, scaleValue, 1.0f));     //添加按钮的缩放
        a.setSpriteName(normalPath, clickPath, disablePath, atlasName);
        a.setLocation(x, y, z);
        go.layer = p.layer;
        go.transform.parent = p.transform;
        a.name = btnName;
        if (onClick != null)
        {
            a.onClick = onClick;
        }
        return a;
    }

    public static VIPSprite CreateVIPSprite(GameObject p, int vipType, float x, float y, int w = 100, int h = 32)
    {
        // `createGameObject` already parents to `p` and copies its layer. The VIP type is set
        // before the size (default 100×32).
        GameObject go = UICreate.createGameObject(p);
        go.transform.parent = p.transform;
        VIPSprite s = go.AddComponent<VIPSprite>();
        s.transform.localPosition = new Vector3(x, y);
        s.type = vipType;
        s.name = "vipSprite";
        s.SetSize(w, h);
        return s;
    }

    public static PopupList CreatePopupList(GameObject p, List<object> items, int x, int y, int z=10) 
    {
        // The object is placed at (x, y) by `createGameObject`, then `SetLocation` is called with
        // z, which defaults to 10. The given `items` list is stored on the popup.
        GameObject go = UICreate.createGameObject(p, x, y);
        PopupList popupList = go.AddComponent<PopupList>();
        popupList.SetLocation(x, y, z);
        popupList.itemsList = items;
        go.name = "PopupList";
        return popupList;
    }
}
