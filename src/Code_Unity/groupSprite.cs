/*
 * Decorated panel: a background sprite of w by h with flower sprites at its corners, chosen by
 * flowerType. setSize and SetDimensions only store the size and raise a flag. Update then resizes
 * the background and recomputes the flower positions, without changing their scale or size. type
 * selects the flower sprite name from flow.
 */
using UnityEngine;
using System.Collections.Generic;

public class groupSprite : MonoBehaviour
{

    public UISprite bg;

    private bool isChange;

    public string name;

    public int type = 0;

    public int flowerType = 2;//(0(无),1(左上),2（默认两朵花）,3（对角两朵花）,4（4朵花）
    private List<UISprite> flowerList;
    /// <summary>
    /// Indexed by type in createChildren, so type must be 0, 1 or 2.
    /// </summary>
    private string[] flow=new string[]{"flowerDecorate0","flowerDecorate1","flowerDecorate2"};
    //结构
    public int w = 1;

    public int h = 1;

    /// <summary>
    /// Read from MyUISettings when the component is constructed, so a change made later has no
    /// effect unless this field is assigned.
    /// </summary>
    public UIAtlas Atlas = MyUISettings.atlas;

    public string bgName = "defaultBaseboard2";

    private string fl_url = "flowerDecorate1";

    public int flowerw = 32;

    public int flowerh = 25;

    private int _depth = 0;

    // Use this for initialization
    void Start()
    {
        createChildren();
    }

    protected virtual void createChildren()
    {
        flowerList = new List<UISprite>(); 
        this.bg = UICreate.createUISprite(this.gameObject, bgName, 0, 0, null, Atlas);
        bg.name = "pic";
        bg.depth = _depth;
        bg.transform.localPosition = new Vector3(0f, 0f, 0f);
        bg.spriteName = bgName;
        bg.SetDimensions(w, h);

        fl_url = flow[type];
        // Offsets from the centre to the corner flower centres, inset by 2 units. For example, w
        // 200, h 100 and a 32 by 25 flower give cx = 82 and cy = -35.5.
        float cx = (w - flowerw) / 2f - 2;
        float cy = -(h - flowerh) / 2f + 2;
        if (flowerType != 0)
        {
            if (flowerType == 1)
            {
                //单独左上花
                flowerList.Add(UICreate.createUISprite(this.gameObject, "flowerDecorate0", 0, 0, null, Atlas));
                flowerList[0].depth = bg.depth;
                flowerList[0].transform.localPosition = new Vector2(-cx, -cy);
                flowerList[0].transform.localScale = new Vector2(-1f, -1f);
               
                
            }
            else if (flowerType == 3)
            {
                //对角线两个花
                flowerList.Add(UICreate.createUISprite(this.gameObject, bgName, 0, 0, null, Atlas));
                flowerList.Add(UICreate.createUISprite(this.gameObject, bgName, 0, 0, null, Atlas));
                flowerList.Add(UICreate.createUISprite(this.gameObject, "flowerDecorate0", 0, 0, null, Atlas));

                flowerList[0].transform.localPosition = new Vector2(-cx, cy);
                flowerList[1].transform.localPosition = new Vector2(cx, -cy);

                flowerList[1].transform.localScale = new Vector2(-1f, -1f);
                flowerList[2].transform.localPosition = new Vector2(cx, cy);
                flowerList[2].transform.localScale = new Vector2(1f, -1f);
                flowerList[2].depth = flowerList[1].depth = flowerList[0].depth = bg.depth;
            }
            else
            {
                // For i from 0 to 3, x goes 1, -1, 1, -1 and y goes 1, -1, -1, 1. With the
                // example, this puts flowers at (82, -35.5), (-82, 35.5), (82, 35.5) and (-82,
                // -35.5). So flowerType 2 fills two opposite corners. The same signs set the scale
                // that mirrors each flower.
                for (int i = 0; i < flowerType; i++)
                {
                    flowerList.Add(UICreate.createUISprite(this.gameObject, bgName, 0, 0, null, Atlas));
                    flowerList[i].name = "flower" + i;
                    // Each sprite is created with bgName and then switched to the flower chosen by
                    // type.
                    flowerList[i].spriteName = fl_url;
                    int x = 1 - i % 2 * 2;
                    int y = (1 - i / 2 * 2) * x;
                    flowerList[i].transform.localPosition = new Vector2(cx * x, cy * y);
                    flowerList[i].SetDimensions(flowerw, flowerh);
                    flowerList[i].transform.localScale = new Vector2(x, y);
                    flowerList[i].depth = bg.depth;
                }
            }
        }
    }

    public int width
    {
        get
        {
            return w;
        }
    }

    public int height
    {
        get
        {
            return h;
        }
    }

    public int depth
    {
        get { return _depth; }
        // Only the background follows a new depth; the flowers keep the depth they were given at
        // creation.
        set
        {
            _depth = value;
            if(bg != null)
                bg.depth = depth;
        }
    }

    /// <summary>
    /// Before Start, the new size is simply used by createChildren. After Start, Update applies it
    /// on the next frame.
    /// </summary>
    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        isChange = true;
    }

    public void SetDimensions(int w, int h)
    {
        setSize(w, h);
    }

    public void setLocation(float x, float y, float z = 0)
    {
        this.gameObject.transform.localPosition = new Vector3(x, y, z);
    }

    // Update is called once per frame
    void Update()
    {
        if (isChange)
        {
            isChange = false;
            bg.SetDimensions(w, h);
            if (flowerType != 0) {
                // Uses the same formulas and sign pattern as createChildren, so the flowers stay
                // in the corners of the new size.
                float cx = (w - flowerw) / 2f - 2;
                float cy = -(h - flowerh) / 2f + 2;
                if (flowerType == 1)
                {
                    //单独左上花
                    flowerList[0].transform.localPosition = new Vector2(-cx, -cy);
                }
                else if (flowerType == 3)
                {
                    //对角线两个花
                    flowerList[0].transform.localPosition = new Vector2(-cx, cy);
                    flowerList[1].transform.localPosition = new Vector2(cx, -cy);
                    flowerList[2].transform.localPosition = new Vector2(cx, cy);
                }
                else
                {
                    for (int i = 0; i < flowerType; i++)
                    {
                        int x = 1 - i % 2 * 2;
                        int y = (1 - i / 2 * 2) * x;
                        flowerList[i].transform.localPosition = new Vector2(cx * x, cy * y);
                    }
                }
             }
        }
    }

    //释放

    public void OnDestroy()
    {
        bg = null;
        bgName = "";
        flowerList = null;
    }
}
