/*
 * Builds a VIP badge in Start. It adds a UISprite to this object using the stored size, a child
 * "vip1" sprite, and a NumberImage that shows the level with prefix "v-". Level 0 tints the badge
 * black and any other level tints it white. SetSize and setDepth must be called before Start,
 * because only Start reads them. SetType needs Start to have run, since it uses typeNum.
 */
using UnityEngine;

public class VIPSprite : MonoBehaviour
{
    private UISprite vipSprite;
    private int width;
    private int height;
    private NumberImage typeNum;
    private UISprite vip;

    /// <summary>
    /// Base depth: the background uses it, the "vip1" sprite uses it plus 1, and the number uses it
    /// plus 2, so they stack in that order.
    /// </summary>
    private int _depth = 2;

    public int type = 0;

    // Use this for initialization
    void Start()
    {
        vipSprite = gameObject.AddComponent<UISprite>();

        vipSprite.atlas = MyUISettings.atlas2;
        vipSprite.depth = _depth;
        vipSprite.name = "vipSprite";
        vipSprite.SetDimensions(width, height);

        // Normalises the level: values below 100 keep their last two digits, and values of 100 or
        // more get one added. For example, 5 gives 5, 100 gives 1 and 105 gives 6.
        type = type % 100 + (type < 100 ? 0 : 1);
        vip = UICreate.createUISprite(vipSprite.gameObject, "vip1", -27, 0);
        vip.depth = _depth + 1;
        typeNum = UICreate.create<NumberImage>(vipSprite.gameObject, -6, 0);
        typeNum._depth = _depth + 2;
        typeNum.name = "typeNum";
        typeNum.numWidth = 11;
        typeNum.prefix = "v-";
        vipSprite.spriteName = "vip0";
        typeNum.setNum(type,"");
        if (type == 0)
        {
            vipSprite.color = Color.black;
            vip.color = Color.black;
            // Only the first child of the number image is tinted, and only if the number has built
            // one.
            if (typeNum.transform.childCount > 0)
                typeNum.transform.GetChild(0).GetComponent<UIWidget>().color = Color.black;
        }
        else
        {
            vipSprite.color = Color.white;
            vip.color = Color.white;
            if (typeNum.transform.childCount > 0)
                typeNum.transform.GetChild(0).GetComponent<UIWidget>().color = Color.white;
        }
    }

    public void SetSize(int w, int h)
    {
        this.width = w;
        this.height = h;
    }

    public void setDepth(int d)
    {
        _depth = d;
    }

    /// <summary>
    /// Applies the same normalisation and tinting as Start to an already built badge. For example,
    /// vipType 250 gives 50 + 1 = 51.
    /// </summary>
    public void SetType(int vipType)
    {
        this.type = vipType % 100 + (vipType < 100 ? 0 : 1);
        typeNum.setNum(type);
        if (type == 0)
        {
            vipSprite.color = Color.black;
            vip.color = Color.black;
            if (typeNum.transform.childCount > 0)
                typeNum.transform.GetChild(0).GetComponent<UIWidget>().color = Color.black;
        }
        else
        {
            if (typeNum != null)
            {
                vipSprite.color = Color.white;
                vip.color = Color.white;
                if (typeNum.transform.childCount > 0)
                    typeNum.transform.GetChild(0).GetComponent<UIWidget>().color = Color.white;
            }
        }
    }


}
