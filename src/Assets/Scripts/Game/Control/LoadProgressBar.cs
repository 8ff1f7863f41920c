/*
 * Builds an NGUI loading bar (background sprite, a foreground whose width shows progress, a
 * clipping panel and a caption) once the shared atlas is available. Text, value and depth can be
 * set before the widgets exist. They wait in obj, _value and _depth, and createChildren applies
 * them when it builds the bar. Start polls createChildren every 0.01 s until the atlas is
 * assigned, and setValue later resizes the foreground to a share of _max pixels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharp;


/**
 * 登陆界面进度条
 */
public class LoadProgressBar : MonoBehaviour
{
    private float scale;
    public UISlicedSprite bg;
    protected UISprite fg;
    protected UISprite tipBg;
    protected UILabel label;
    private UIPanel maskpl;

    int _depth;
    Transform tran;
    void Start()
    {
        // Seeds the caption cache so createChildren can read obj["label"] even if setText was
        // never called.
        if (!obj.ContainsKey("label")) obj["label"] = "";
        
        if (MyUISettings.atlasAutoUpdate == null)
        {
            InvokeRepeating("createChildren", 0.01f, 0.01f);
        }
        else
        {
            createChildren();
        }
    }

    protected void createChildren()
    {
        // While the atlas is still missing, this call waits for the next poll; once the atlas is
        // present, CancelInvoke below stops the repeat.
        if (MyUISettings.atlasAutoUpdate == null) return;

        CancelInvoke();
        scale = MainWinUtil.calWinScale(1136, 640, true, Screen.width, Screen.height);
        // The scale is clamped so the bar never drops below its authored size on small screens.
        if (scale < 1) scale = 1;
        transform.localScale = Vector3.one * scale;

        GameObject go = gameObject;
        bg = NGUITools.AddWidget<UISlicedSprite>(go);
        bg.name = "Background";
        bg.pivot = UIWidget.Pivot.Left;
        bg.atlas = MyUISettings.atlasAutoUpdate;
        bg.spriteName = "progressBar_bg4";
        bg.transform.localPosition = Vector3.zero;
        bg.transform.localScale = Vector3.one;
        bg.SetDimensions(823, 86);

        fg = NGUITools.AddWidget<UISprite>(go);
        fg.name = "Foreground";
        fg.pivot = UIWidget.Pivot.Left;

        fg.atlas = MyUISettings.atlasAutoUpdate;
        fg.spriteName = "progressBar_fg4";
        fg.transform.localPosition = new Vector3(90, 5, 0);
        fg.transform.localScale = Vector3.one;
        fg.SetDimensions(_value, 60);
        fg.type = UISprite.Type.Filled;
        // Below 178 px the foreground is drawn Filled, and from 178 up it is drawn Sliced, the
        // same rule setValue uses.
        if (_value < 178)
            fg.type = UISprite.Type.Filled;
        else
            fg.type = UISprite.Type.Sliced;

        GameObject go2 = UICreate.createGameObject(go, 0, 0, 0);
        maskpl = go2.AddComponent<UIPanel>();
        maskpl.clipping = UIDrawCall.Clipping.SoftClip;
        maskpl.clipRange = new Vector4(507, 0, 900, 50);
        maskpl.clipSoftness = new Vector2(2, 2);
        maskpl.clipOffset = Vector2.zero;        

        label = NGUITools.AddWidget<UILabel>(go);
        label.fontSize = 25;
        label.bitmapFont = MyUISettings.font;
        label.pivot = UIWidget.Pivot.Center;
        label.text = obj["label"].ToString();
        label.transform.localScale = Vector3.one;
        // With _max at 613, integer division gives x = 306 + 50 = 356, and y places the caption
        // under the bar.
        label.transform.localPosition = new Vector3(_max/2 +50 , -30, -1);
        label.width = 400;
        label.SetDimensions(_max, 40);
        label.color = new Color32(165, 155, 162, 255);
        if (label.bitmapFont == null)
        {
            label.fontSize = 25;
            label.bitmapFont = MyUISettings.assetFont;
        }

        setDepth(_depth);

        if (tran != null) AddProgressEffect(tran);
    }
    /**设置文字*/
    public void setText(String value)
    {
        if (label != null) label.text = value;
        else obj["label"] = value;
    }
    /**初始位置*/
    public void setLocation(float x, float y)
    {
        this.gameObject.transform.localPosition = new Vector3(x, y, 0);
    }
    /**设置进度条层级*/
    public void setDepth(int d)
    {
        // The depth is stored so createChildren gives late-built widgets the same layering:
        // background at the base, foreground +1, caption +3, clip panel +4.
        _depth = d;
        if (bg != null) 
        {
            bg.depth = _depth;
        }
        if (fg != null) 
        {
            fg.depth = _depth + 1;
        }
        if (label != null) 
        {
            label.depth = _depth + 3; 
        }
        if (maskpl != null)
        {
            maskpl.depth = _depth + 4; 
        }
    }
    /// <summary>
    /// Full foreground width in pixels at 100 percent.
    /// </summary>
    int _max = 613;
    int _value = 1;
    private Dictionary<string, object> obj = new Dictionary<string, object>();
    //progress有效值是0-100
    public void setValue(int value)
    {
        // Uses integer math: 30 gives 613*30/100 = 183 (Sliced), 29 gives 177 (Filled), and 0
        // gives width 0. Nothing above 100 is clamped here.
        _value = int.Parse((_max * value / 100).ToString());
        if (fg)
        {
            fg.SetDimensions(_value, 60);
            if (_value < 178)
                fg.type = UISprite.Type.Filled;
            else
                fg.type = UISprite.Type.Sliced;
        }
    }

    /// <summary>
    /// Only records the transform; createChildren passes a recorded one back through here after
    /// building.
    /// </summary>
    public void AddProgressEffect(Transform t)
    {
        tran = t;
    }
}
