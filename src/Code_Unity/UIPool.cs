/*
 * Static pools of NGUI labels, sprites and buttons. Each get method takes the first pooled item,
 * reparents it under p, copies p's layer and activates it. When the pool is empty, it creates a
 * new GameObject through UICreate and adds the component. The temp fields are shared static
 * scratch references, overwritten by every call. init creates the holder object "uiPool" once.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;


/**
 * 内存池
 * */
public class UIPool
{

    private static List<UILabel> labelPool = new List<UILabel>();

    private static List<UISprite> spritePool = new List<UISprite>();

    private static List<Button> btnPool = new List<Button>();

    private static UILabel tempLabel;

    private static UISprite tempSprite;

    private static Button tempBtn;

    private static BoxCollider tempBc;

    private static UIEventListener tempEvent;

    private static GameObject parert;

    /// <summary>
    /// Creates the holder object only when none exists, so repeated calls are harmless.
    /// </summary>
    public static void init()
    {
        if (parert == null)
        {
            parert = new GameObject("uiPool");
        }
    }

    public static void retrunUILabel(UILabel label)
    {
    }

    /// <summary>
    /// A reused label gets its alignment reset to Left but keeps its old position. x and y are used
    /// only when a new label is created.
    /// </summary>
    public static UILabel getUILabel(GameObject p, int x = 0, int y = 0)
    {
        if (labelPool.Count > 0)
        {
            tempLabel = labelPool[0];
            labelPool.RemoveAt(0);
            tempLabel.transform.parent = p.transform;
            tempLabel.alignment = NGUIText.Alignment.Left;
            tempLabel.gameObject.layer = p.layer;
            tempLabel.gameObject.SetActive(true);
            return tempLabel;
        }
        else
        {
            return UICreate.createGameObject(p, x, y).AddComponent<UILabel>();
        }
    }

    public static void retrunUISprite(UISprite sprite)
    {
    }

    /// <summary>
    /// Unlike the label path, a reused sprite is also moved to (x, y, 0), so both branches place it
    /// the same way.
    /// </summary>
    public static UISprite getUISprite(GameObject p, float x = 0, float y = 0)
    {
        if (spritePool.Count > 0)
        {
            tempSprite = spritePool[0];
            spritePool.RemoveAt(0);
            tempSprite.transform.parent = p.transform;
            tempSprite.gameObject.layer = p.layer;
            tempSprite.gameObject.SetActive(true);
            tempSprite.gameObject.transform.localPosition = new Vector3(x, y, 0);
            return tempSprite;
        }
        else
        {
            return UICreate.createGameObject(p, x, y).AddComponent<UISprite>();
        }
    }

    public static void retrunButton(Button btn)
    {
    }

    /// <summary>
    /// A reused button has its scale reset to one but keeps its old position. x and y are used only
    /// for a new button.
    /// </summary>
    public static Button getButton(GameObject p, float x = 0, float y = 0)
    {
        if (btnPool.Count > 0)
        {
            tempBtn = btnPool[0];
            btnPool.RemoveAt(0);
            tempBtn.transform.parent = p.transform;
            tempBtn.gameObject.layer = p.layer;
            tempBtn.gameObject.transform.localScale = Vector3.one;
            tempBtn.gameObject.SetActive(true);
            return tempBtn;
        }
        else
        {
            return UICreate.createGameObject(p,x,y).AddComponent<Button>();
        }
    }
}
