/*
 * Shows a window that compares the illusion bonuses at the current level with those at the next
 * level. showWindow stores the level and calls show. OnStart builds seven caption rows in initUI,
 * and then setdata fills them from the "illusionProperty" section of the evolution config. Both
 * level and config must be set before setdata runs. destroy releases the arrow images and the
 * module atlas.
 */
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class MountIllusionProperty : Window
{
    private int level;

    private static MountIllusionProperty instance;
    /// <summary>
    /// Cached in initUI and read by setdata, so initUI has to run first.
    /// </summary>
    private Dictionary<string, object> config;

    private List<UILabel> nowPropList = new List<UILabel>();
    private List<UILabel> nextPropList = new List<UILabel>();

    /// <summary>
    /// The arrow images, released one by one in destroy.
    /// </summary>
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
 

    protected override void OnStart()
    {
        initUI();
        setdata();

        this.z = -600;
        updateReaderQ(3410);
    }

    private void initUI()
    {
        this.setSize(422, 378);
        this.setBGStyle("cellbg1");
        config = MountEvolutionConfig.getConfig();
        
        UISprite uibg1 = UICreate.createUISprite(this.content, "defaultBoard1", 210, -155);
        uibg1.SetDimensions(383, 291);
        UISprite uibg2 = UICreate.createUISprite(this.content, "titleBg6", 210, 13);
        uibg2.SetDimensions(392, 33);
        uibg2.depth = 1;


        // Each of the seven rows has a localized caption (text ids 110714 to 110720), an arrow,
        // and an empty green label for the next value. Rows are spaced 37 units apart, so row 2
        // sits at y = -63 - 74 = -137.
        for (int i = 0; i < 7; i++)
        {
            UIAtlasSimpleBg arrowBg = UICreate.createUIAtlasSimpleBg(this.content, UrlManager.ModuleAtlasPath("sworn", "arrow", "uiatlas"), 222, -63 - 37 * i, 1, 1, 0);
            arrowBg.depth = 2;
            this.cleanList.Add(arrowBg);
            UILabel lblNowProp = UICreate.createLabel(this.content, LanUtil.getValue(110714 + i), 37, -63 - 37 * i, 100, 30, 20);
            lblNowProp.name = "lblNowProp"+i;
            lblNowProp.effectStyle = UILabel.Effect.None;
            lblNowProp.depth = 2;
            this.nowPropList.Add(lblNowProp);

            UILabel lblNextProp = UICreate.createLabel(this.content, "", 284, -63 - 37 * i, 100, 30, 20);
            lblNextProp.name = "lblNextProp" + i;
            lblNextProp.effectStyle = UILabel.Effect.None;
            lblNextProp.depth = 2;
            lblNextProp.color = Color.green;
            this.nextPropList.Add(lblNextProp);
        }

        UISprite cutoffRule2 = UICreate.createUISprite(this.content, "cutoffRule2", 209, -44);
        cutoffRule2.depth = 2;
        cutoffRule2.SetDimensions(350, 3);

        UILabel lblNow = UICreate.createLabel(this.content, LanUtil.getValue(110712), 117, -29, 100, 30, 20);
        lblNow.name = "lblNow";
        lblNow.effectStyle = UILabel.Effect.None;
        lblNow.depth = 2;
        UILabel lblNext = UICreate.createLabel(this.content, LanUtil.getValue(110713), 282, -29, 100, 30, 20);
        lblNext.name = "lblNext";
        lblNext.effectStyle = UILabel.Effect.None;
        lblNext.depth = 2;



        UILabel lblTitle = UICreate.createLabel(uibg2.gameObject, LanUtil.getValue(110762), -38, 0, 100, 30, 20);
        lblTitle.name = "lblTitle";
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;
    }

    /// <summary>
    /// "illusionProperty.&lt;level&gt;" holds the values for one level. The number of keys under
    /// "illusionProperty" is treated as the top level, and the next column is filled only below it.
    /// For example, with five levels, level 5 leaves every next label empty. Each level list needs
    /// at least seven entries, or the indexing below throws.
    /// </summary>
    private void setdata()
    {
        List<object> nowList = JsonUtil.getMiniObject(config, "illusionProperty." + this.level) as List<object>;
        List<object> nextList = null;

        Dictionary<string, object> property = JsonUtil.getMiniObject(config, "illusionProperty") as Dictionary<string, object>;
        int max = property.Count;
        if (level < max)
        {
            nextList = JsonUtil.getMiniObject(config, "illusionProperty."+(level+1)) as List<object>;
        }

        for (int i = 0; i < nowPropList.Count; i++)
        {
            // The value is appended to the caption text that initUI placed in the label.
            nowPropList[i].text += nowList[i].ToString();
            if(nextList != null)
                nextPropList[i].text = nextList[i].ToString();
        }
    }

    public override void destroy()
    {
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountIllusion", "uiatlas"));
        LoadManager.UnloadUnusedAssets();

        base.destroy();
    }
    /// <summary>
    /// Lazily creates the single hosting GameObject and returns the same component on later calls.
    /// </summary>
    public static MountIllusionProperty getInstance()
    {
        if (instance == null)
        {
            GameObject gameObject = new GameObject();
            instance = gameObject.AddComponent<MountIllusionProperty>();
            gameObject.name = "MountIllusionProperty";
        }

        return instance;
    }

    internal void showWindow(int level)
    {
        this.level = level;
        show();
    }
}
