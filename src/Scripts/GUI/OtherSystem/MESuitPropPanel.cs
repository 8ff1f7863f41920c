/*
 * Shows a popup with the suit bonus for equipped mount equipment. The lowest color among equipped
 * items sets the current tier. That tier's seven stat values come from the "mountEquipsuit" list
 * in the mount evolution config, indexed by color minus one. Below the top color 6, the popup also
 * lists the next tier's values and enlarges its background. getInstance creates the panel under
 * the window root on demand, and a click anywhere on its collider destroys it.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

class MESuitPropPanel : MonoBehaviour
{

    private UISprite bg;
    private UILabel lblProperty;
    private UIPanel uiPanel;
    private int currColorSuitNum = 0;
    private int nextColorSuitNum = 0;
    private int nextColorPlustSuitNum = 0;
    /// <summary>
    /// Starts at 6 and is lowered to the lowest equipped color in setData.
    /// </summary>
    private int color = 6;
    private static MESuitPropPanel instance;
    private List<object> allList;
    private List<object> currList;
    private List<object> nextList;

    private void Start()
    {
        gameObject.transform.localScale = Vector3.one;
        transform.localPosition = new Vector3(-242, 100, -800);

        // Gives the popup its own panel, with depth from PopupUtil and a render queue starting at
        // 3400.
        uiPanel = gameObject.AddComponent<UIPanel>();
        uiPanel.depth = PopupUtil.getNewDepth();
        uiPanel.renderQueue = UIPanel.RenderQueue.StartAt;
        uiPanel.startingRenderQueue = 3400;
        // A 2000 by 1000 collider covers the area around the panel, so a click there reaches
        // dispose.
        BoxCollider MECross_BC = gameObject.AddComponent<BoxCollider>();
        MECross_BC.size = new Vector3(2000f, 1000f, 0f);
        MECross_BC.center = new Vector3(200, -200);

        UIEventListener.Get(gameObject).onClick = dispose;
        InitUI();
        setData();
    }

    private void InitUI()
    {
        bg = UICreate.createUISprite(gameObject, "cellbg1", 0f, 0f);
        bg.name = "Bg";
        bg.pivot = UIWidget.Pivot.TopLeft;
        bg.depth = 0;
        bg.transform.localPosition = new Vector3(0f, 0f, 1f);
        bg.SetDimensions(250, 271);

        UILabel lblTitle = UICreate.createColorLabel(gameObject, LanUtil.getValue(110928), 54, -30, 100, 30, 20);
        lblTitle.name = "lblTitle";
        lblTitle.fontSize = 24;
        lblTitle.effectStyle = UILabel.Effect.Outline;
        lblTitle.effectColor = new Color(147/255.0f,45/255.0f,205/255.0f);

        lblProperty = UICreate.createLabel(gameObject, "",0,0, 100, 30, 20);
        lblProperty.name = "lblProperty";
        lblProperty.effectStyle = UILabel.Effect.None;
        lblProperty.spacingY = 3;
        lblProperty.pivot = UIWidget.Pivot.TopLeft;
        lblProperty.transform.localPosition = new Vector3(23, -50);
    }

    /// <summary>
    /// For example, equipped colors 3, 4 and 5 give color 3, and nextColorPlustSuitNum counts the
    /// items above color 3, here 2.
    /// </summary>
    public void setData()
    {
        foreach (object o in MountEquipUtil.mountEquipDic.Values)
        {
            EquipVO equip = o as EquipVO;
            if (color > equip.color)
                color = equip.color;
        }
        foreach (object o in MountEquipUtil.mountEquipDic.Values)
        {
            EquipVO equip = o as EquipVO;
            if (equip.color == color )
                currColorSuitNum++;
            if (equip.color == color + 1)
                nextColorSuitNum++;
        }
        foreach (object o in MountEquipUtil.mountEquipDic.Values)
        {
            EquipVO equip = o as EquipVO;
            if (equip.color > color)
                nextColorPlustSuitNum++;
        }

        foreach (object o in MountEquipUtil.mountEquipDic.Values)
        {
            EquipVO equip = o as EquipVO;
            if (equip.color == color)
                currColorSuitNum++;
            if (equip.color == color + 1)
                nextColorSuitNum++;
        }

        allList = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), "mountEquipsuit") as List<object>;
        setCurrProperty();

        // With nothing equipped, color stays 6 and no next tier is added. The current tier uses
        // allList[color - 1], so allList[color] is the next tier.
        if (color == 6) return;
        nextList = allList[color] as List<object>;
        bg.SetDimensions(250, 450);
        transform.localPosition = new Vector3(-242, 200, -800);
        addNextProperty();
    }

    private void setCurrProperty()
    {
        // The equipped count shows green at 8 items and red otherwise; with none equipped, tier
        // 1's values are shown.
        int equipNum = MountEquipUtil.mountEquipDic.Values.Count;
        string equipNumColor = equipNum == 8 ? "00ff00" : "ff0000";
        int vColor = equipNum == 0 ? 1 : color;
        // Entries 0 to 6 of a tier appear as seven "+value" lines under localized stat names.
        currList = allList[vColor - 1] as List<object>;
        lblProperty.text = LanUtil.StringProfile(new string[]{
                    "[404040][b]" ,
                    LanUtil.getValue(110712),
                    LanUtil.getValue(107015 + vColor),
                    string.Format(LanUtil.getValue(110929), equipNumColor, equipNum),
                    "[/b]\n  ",
                    
                    LanUtil.getValue(104902),
                    "+",
                    currList[0].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104903),
                    "+",
                    currList[1].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104904),
                    "+",
                    currList[2].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104907),
                    "+",
                    currList[3].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104908),
                    "+",
                    currList[4].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104905),
                    "+",
                    currList[5].ToString(),
                    "\n  ",
                    
                    LanUtil.getValue(104906),
                    "+",
                    currList[6].ToString(),
                    "\n\n"});
    }

    /// <summary>
    /// Appends the next tier, named by text key 107015 + color + 1, with the count of items above
    /// the current color always shown in red.
    /// </summary>
    private void addNextProperty()
    {
        lblProperty.text += LanUtil.StringProfile(new string[]{
                     "[404040][b]" ,
                     LanUtil.getValue(110713),
                     LanUtil.getValue(107015 + color+1),
                     string.Format(LanUtil.getValue(110929), "ff0000", nextColorPlustSuitNum),
                     "[/b]\n  ",
                                                                            
                     LanUtil.getValue(104902),
                     "+",
                     nextList[0].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104903),
                     "+",
                     nextList[1].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104904),
                     "+",
                     nextList[2].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104907),
                     "+",
                     nextList[3].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104908),
                     "+",
                     nextList[4].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104905),
                     "+",
                     nextList[5].ToString(),
                     "\n  ",
                     
                     LanUtil.getValue(104906),
                     "+",
                     nextList[6].ToString(),
                     "\n"});
    }
    private void dispose(GameObject go)
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Under Unity's object equality a destroyed panel compares equal to null, so the next call
    /// creates a new one.
    /// </summary>
    public static MESuitPropPanel getInstance()
    {
        if (instance == null)
        {
			GameObject go = UICreate.createGameObject(DataUtils.getWindowUIGo, 0, 0, 0);
			instance = go.AddComponent<MESuitPropPanel>();
			go.name = "MESuitPropPanel";
		}
        return instance;
    }
}
