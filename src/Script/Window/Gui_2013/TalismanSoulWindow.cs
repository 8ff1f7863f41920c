/*
 * Builds and drives a talisman-soul window: a horizontal list of talismans, a model preview whose
 * rank tier can be stepped with two arrows, and a right-hand panel with properties, skill,
 * activation material and action buttons. OnStart registers a mediator, builds every widget once
 * in InitUI, then sends "sGetTalismanSoulInfo". Results come back through the public methods
 * SetListData, SetData, UpdateData, ActivityTalisman and ChangeBtnState, which refill the widgets
 * from the current TalismanVo in `data` and from TalismanData config. Clicks go back out as
 * AppFacade notifications, and destroy releases the widgets, static selection state, the mediator
 * and two atlas resources.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;

public class TalismanSoulWindow : Window
{
    /// <summary>
    /// Created and registered in OnStart and removed by name in destroy, so destroy expects OnStart
    /// to have run.
    /// </summary>
    private TalismanSoulMediator mediator;

    /// <summary>
    /// Preview rank tiers in descending order. OnArrowClick takes the first entry the current view
    /// level reaches, so the order matters: 47 stops at 40, not 20 or 0.
    /// </summary>
    private int[] lvlArr = new int[] { 60, 40, 20, 0 };

    private ButtonList buttonList;
    private UISprite bgSprite;
    private SimpleBg bgSprite2;
    private DragList dragList;
    private UILabel tipLabel;
    private UILabel emptyLabel;
    private Button activityBtn;
    private GameObject proObj;
    private UILabel talismanName;
    private UIAtlasSimpleBg fightSprite;
    private UIAtlasSimpleBg bg;
    private UILabel fightLb;
    private UISprite titleBg;
    private UILabel titleLb;
    private UILabel currProLb;
    /// <summary>
    /// One up-arrow per property row. SetData shows arrow i next to property row i, so the config
    /// is expected to list at most four properties.
    /// </summary>
    private List<UISprite> arrowList;
    private UILabel nextProLb;
    private UIAtlasSimpleBg skillIcon;
    private UIAtlasSimpleBg skillBg;
    private UILabel skillLvlLabel;
    private UILabel skillDes;
    private GameObject unActivityObj;
    private UILabel needMaterial;
    private UILabel materialLabel;
    private Button promoteBtn;
    private UILabel topLvlLabel;
    /// <summary>
    /// Shares proObj with this window: OnPromoteClick hides proObj and the panel takes its place.
    /// </summary>
    private TalismanPromotePanel promotePanel;
    private Dictionary<string, object> qualityConfig;
    /// <summary>
    /// Current talisman. SetData stores it even when null, and UpdateData changes its fields in
    /// place before redrawing.
    /// </summary>
    private TalismanVo data;
    private float modelScale;
    private Vector3 modelPos;
    private string lastModel;
    /// <summary>
    /// Highest quality level, worked out in SetData from the length of the first property's value
    /// list.
    /// </summary>
    private int maxLevel;
    private UILabel cantActivity;
    private CustomInlayButton leftBtn;
    private CustomInlayButton rightBtn;
    private TalismanoModelCell modelCell;
    private UILabel viewLb;
    /// <summary>
    /// Rank level shown by the model preview. It is separate from data.rankLvl, moves in steps of
    /// 20 with the arrows, and is reset to the real rank by SetData.
    /// </summary>
    private int viewLvl = 0;

    protected override void OnStart()
    {
        base.OnStart();

        setSize(1038, 598);

        gameObject.name = "TalismanSoul";

        // The mediator is registered before the info request is sent below, so it is in place when
        // that notification goes out.
        mediator = new TalismanSoulMediator(this);
        AppFacade.getInstance().RegisterMediator(mediator);

        InitUI();
        AppFacade.getInstance().SendNotification("sGetTalismanSoulInfo");
    }

    private void InitUI()
    {
        // The ButtonList gets its own GameObject under content, on the same layer so it renders
        // with the rest of the window.
        GameObject buttonController = new GameObject();
        buttonList = buttonController.AddComponent<ButtonList>();
        buttonController.name = "ButtonList";
        buttonController.layer = content.layer;
        buttonController.transform.parent = content.transform;
        buttonList.setType(17, "TalismanSoul");

        //背景
        bgSprite = UICreate.createUISprite(content, "defaultBoard4", 500, -283, null);
        bgSprite.SetDimensions(938, 477);
        bgSprite.name = "bgSprite";
        bgSprite.depth = 0;

        // Loaded from an image path rather than an atlas, which is why destroy unloads it
        // explicitly.
        bgSprite2 = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("talisman/Bg2.png"), 515, -368, 0, 0);
        bgSprite2.name = "bgSprite2";
        bgSprite2.depth = 0;

        // 列表
        dragList = new DragList(content, new Vector4(32, -181, 330, 456), DragList.Horizontal, "dragList");
        dragList.setCell<TalismanItem>(90, 250, 1, 1);
        dragList.setLocation(165, -100, -1);
        dragList.isHorizontalPage = false;
        dragList.setBarVisible(false);
        dragList.depth = PopupUtil.getNewDepth();

        // The empty label works as an invisible click target. Its 300x300 collider covers the
        // model area and routes clicks to OnModelClick.
        emptyLabel = UICreate.createLabel(content, "", 0, 0);
        emptyLabel.pivot = UIWidget.Pivot.Center;
        emptyLabel.transform.localPosition = new Vector3(535, -260, -10);
        BoxCollider modelCollider = emptyLabel.gameObject.AddComponent<BoxCollider>();
        modelCollider.center = Vector3.zero;
        modelCollider.size = new Vector3(300, 300, 0);
        UIEventListener modelOnClick = emptyLabel.gameObject.AddComponent<UIEventListener>();
        modelOnClick.onClick = OnModelClick;

        // Both arrows share OnArrowClick, which tells them apart by GameObject name. The left one
        // reuses the same sprite mirrored by an x scale of -1.
        leftBtn = UICreate.createCustomInlayButton(content, "leftArrow", "arrow", "arrow", "", 373, -280,
                OnArrowClick, "MyUISettings");
        leftBtn.setDepth(2);
        leftBtn.setSize(42, 52);
        leftBtn.setScale(new Vector3(-1, 1, 1));
        rightBtn = UICreate.createCustomInlayButton(content, "rightArrow", "arrow", "arrow", "", 645, -280,
                OnArrowClick, "MyUISettings");
        rightBtn.setDepth(2);
        rightBtn.setSize(42, 52);

        // Parented to the window itself rather than content, and handed to modelCell.SetData so
        // the preview can write its own caption.
        viewLb = UICreate.createLabel(this.gameObject, "", 510, -115, 100, 30, 20);
        viewLb.pivot = UIWidget.Pivot.Center;
        viewLb.name = "viewLb";
        viewLb.fontSize = 24;
        viewLb.depth = 2;

        modelCell = UICreate.create<TalismanoModelCell>(content,0,0,0);
        modelCell.name = "modelCell";

        tipLabel = UICreate.createColorLabel(content, LanUtil.getValue("108408"), 415, -508, 100, 30, 20); ;
        tipLabel.name = "tipLabel";
        tipLabel.applyGradient = false;
        tipLabel.effectStyle = UILabel.Effect.None;
        tipLabel.color = Color.red;
        tipLabel.depth = 1;

        // The button's GameObject name also holds its mode ("activityBtn", "putOn", "putOut").
        // OnActivityClick switches on that name, and SetData and ChangeBtnState rename it.
        activityBtn = UICreate.createButton(content, LanUtil.getValue("108409"), 510, -463, 125, 54, 22);
        activityBtn.name = "activityBtn";
        activityBtn.setDepth(2);
        activityBtn.onClick = OnActivityClick;
        activityBtn.gameObject.SetActive(false);
        cantActivity = UICreate.createLabel(content, LanUtil.getValue("108441"), 445, -450, 100, 30, 20); ;
        cantActivity.name = "cantActivity";
        cantActivity.depth = 1;
        cantActivity.fontSize = 22;
        cantActivity.color = Color.red;
        cantActivity.gameObject.SetActive(false);

        // Groups the right-hand info widgets so OnPromoteClick can hide them all at once while the
        // promote panel is shown.
        proObj = UICreate.createGameObject(content, 0, 0, 0); ;
        proObj.name = "proObj";
        bg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "rightBg"), 816, -285, 293, 450);
        bg.depth = 1;
        talismanName = UICreate.createLabel(proObj, "", 751, -90);
        talismanName.fontSize = 26;
        talismanName.effectStyle = UILabel.Effect.Outline;
        talismanName.effectColor = new Color32(71, 49, 67, 255);
        talismanName.color = new Color32(255, 241, 19, 255);
        talismanName.effectDistance = new Vector2(2, 2);
        talismanName.depth = 1;
        fightSprite = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("talisman", "fight"), 787, -130, 1, 1);
        fightSprite.depth = 1;
        fightLb = UICreate.createLabel(proObj, "", 816, -133);
        fightLb.fontSize = 26;
        fightLb.effectStyle = UILabel.Effect.Outline;
        fightLb.effectColor = new Color32(71, 49, 67, 255);
        fightLb.name = "fightLb";
        fightLb.depth = 1;

        // titleBg and titleLb are reused for the three section headings. After InitUI they point
        // at the last pair, and the earlier ones stay in the scene unreferenced.
        titleBg = UICreate.createUISprite(proObj, "defaultBaseboard5", 0, 0);
        titleBg.transform.localPosition = new Vector3(816, -165, 0);
        titleBg.SetDimensions(283, 27);
        titleBg.depth = 1;
        titleBg.name = "titleBg1";
        titleLb = UICreate.createLabel(proObj, LanUtil.getValue("108402"), 0, 0);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "proTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.effectColor = new Color32(71, 49, 67, 255);
        titleLb.color = new Color32(60, 253, 255, 255);
        titleLb.transform.localPosition = new Vector3(816, -165);
        titleLb.depth = 2;

        currProLb = UICreate.createLabel(proObj, "");
        currProLb.name = "currProLb";
        currProLb.spacingY = 2;
        currProLb.pivot = UIWidget.Pivot.TopLeft;
        currProLb.effectStyle = UILabel.Effect.None;
        currProLb.transform.localPosition = new Vector3(678, -185);
        currProLb.depth = 1;
        arrowList = new List<UISprite>();
        // Arrows sit 22 px apart starting at y -192, lining up with the rows of currProLb and
        // nextProLb.
        for (int i = 0; i < 4; i++)
        {
            UISprite arrow = UICreate.createUISprite(proObj, "up_arrow", 0, 0);
            arrow.transform.localPosition = new Vector3(890, -192 - i * 22, 0);
            arrow.SetDimensions(20, 22);
            arrow.depth = 3;
            arrow.name = "arrow_" + (i + 1);
            arrow.gameObject.SetActive(false);
            arrowList.Add(arrow);
        }
        nextProLb = UICreate.createLabel(proObj, "");
        nextProLb.name = "nextProLb";
        nextProLb.spacingY = 2;
        nextProLb.pivot = UIWidget.Pivot.TopLeft;
        nextProLb.effectStyle = UILabel.Effect.None;
        nextProLb.transform.localPosition = new Vector3(900, -185);
        nextProLb.depth = 1;




        titleBg = UICreate.createUISprite(proObj, "defaultBaseboard5", 0, 0);
        titleBg.transform.localPosition = new Vector3(816, -280, 0);
        titleBg.SetDimensions(283, 27);
        titleBg.depth = 1;
        titleBg.name = "titleBg2";
        titleLb = UICreate.createLabel(proObj, LanUtil.getValue("108403"), 0, 0);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "skillTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.effectColor = new Color32(71, 49, 67, 255);
        titleLb.color = new Color32(60, 253, 255, 255);
        titleLb.transform.localPosition = new Vector3(816, -280);
        titleLb.depth = 2;

        skillBg = UICreate.createUIAtlasSimpleBg(proObj, UrlManager.ModuleAtlasPath("skill", "itemBg"), 723, -345, 85, 85);
        skillBg.setDepth(1);
        // Created with an empty url. SetData sets the icon from the skill id and greys it out
        // below rank 10.
        skillIcon = UICreate.createUIAtlasSimpleBg(proObj, "", 724, -344, 80, 80);
        skillIcon.setDepth(2);

        skillLvlLabel = UICreate.createLabel(proObj, "", 720, -370);
        skillLvlLabel.name = "skillLvlLabel";
        skillLvlLabel.effectStyle = UILabel.Effect.None;
        skillLvlLabel.depth = 3;

        skillDes = UICreate.createLabel(proObj, "");
        skillDes.pivot = UIWidget.Pivot.TopLeft;
        skillDes.transform.localPosition = new Vector3(770, -305);
        skillDes.name = "skillDes";
        skillDes.effectStyle = UILabel.Effect.None;
        skillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
        skillDes.SetDimensions(185, 90);
        skillDes.depth = 1;

        //未激活
        unActivityObj = UICreate.createGameObject(content, 0, 0, 0);
        unActivityObj.name = "unActivityObj";
        unActivityObj.gameObject.SetActive(false);
        titleBg = UICreate.createUISprite(unActivityObj, "defaultBaseboard5", 0, 0);
        titleBg.transform.localPosition = new Vector3(816, -420, 0);
        titleBg.SetDimensions(283, 27);
        titleBg.depth = 1;
        titleBg.name = "titleBg3";
        titleLb = UICreate.createLabel(unActivityObj, LanUtil.getValue("108413"), 0, 0);
        titleLb.pivot = UIWidget.Pivot.Center;
        titleLb.name = "activityTitle";
        titleLb.fontSize = 22;
        titleLb.effectStyle = UILabel.Effect.Outline;
        titleLb.effectColor = new Color32(71, 49, 67, 255);
        titleLb.color = new Color32(60, 253, 255, 255);
        titleLb.transform.localPosition = new Vector3(722, -420);
        titleLb.depth = 2;
        needMaterial = UICreate.createLabel(unActivityObj, LanUtil.getValue("108414"), 710, -455);
        needMaterial.name = "needMaterial";
        needMaterial.effectStyle = UILabel.Effect.None;
        needMaterial.depth = 1;
        // SetData stores the required item id as this label's GameObject name, and OnMaterialClick
        // reads it back from go.name. The 180x40 collider makes the underlined text clickable.
        materialLabel = UICreate.createLabel(unActivityObj, "", 0, 0);
        materialLabel.pivot = UIWidget.Pivot.Center;
        materialLabel.name = "materialLabel";
        materialLabel.effectStyle = UILabel.Effect.None;
        materialLabel.transform.localPosition = new Vector3(845, -485);
        materialLabel.depth = 1;

        modelCollider = materialLabel.gameObject.AddComponent<BoxCollider>();
        modelCollider.center = Vector3.zero;
        modelCollider.size = new Vector3(180, 40, 0);
        modelOnClick = materialLabel.gameObject.AddComponent<UIEventListener>();
        modelOnClick.onClick = OnMaterialClick;

        // Starts hidden. Only the last visibility rule in SetData decides whether it appears.
        promoteBtn = UICreate.createButton(proObj ,LanUtil.getValue("108401"), 816, -450, 125, 54, 22);
        promoteBtn.name = "promoteBtn";
        promoteBtn.setDepth(2);
        promoteBtn.gameObject.SetActive(false);
        promoteBtn.onClick = OnPromoteClick;

        topLvlLabel = UICreate.createLabel(proObj, LanUtil.getValue("108415"), 800, -450); ;
        topLvlLabel.name = "topLvlLabel";
        topLvlLabel.depth = 1;
        topLvlLabel.fontSize = 22;
        topLvlLabel.color = Color.red;
        topLvlLabel.gameObject.SetActive(false);

        // Built at x 1275 beside the window. It gets proObj so it can bring the info panel back.
        promotePanel = UICreate.create<TalismanPromotePanel>(content, 1275, 0, -100);
        promotePanel.proObj = proObj;
        promotePanel.isUpgrade = false;
    }

    /// <summary>
    /// First snaps viewLvl down to a tier in lvlArr, then steps it by 20 for an arrow, then sends a
    /// preview TalismanVo with only id, rankLvl and activityState set to modelCell. Example:
    /// viewLvl 47 with leftArrow snaps to 40, then drops to 20. An early return keeps the snapped
    /// value but leaves the model unchanged.
    /// </summary>
    private void OnArrowClick(GameObject go)
    {
        TalismanVo vo = new TalismanVo();
        vo.id = data.id;

        for (int i = 0; i < lvlArr.Length; i++)
        {
            if (viewLvl >= lvlArr[i])
            {
                viewLvl = lvlArr[i];
                break;
            }
        }

        // SetData passes null here, so only the snap happens and the model is redrawn at the
        // talisman's own tier.
        if (go != null)
        {
            switch (go.name)
            {
                case "rightArrow":
                    // Stepping right is limited by TalismanData.maxUpgradeLvl, while
                    // SetArrowEnable limits the button at 60.
                    if (viewLvl < TalismanData.maxUpgradeLvl - 10)
                        viewLvl += 20;
                    else
                        return;
                    break;
                case "leftArrow":
                    if (viewLvl >= 20)
                        viewLvl -= 20;
                    else if (viewLvl > 0 && viewLvl < 20)
                        viewLvl = 0;
                    else
                        return;
                    break;
            }
        }
        vo.rankLvl = viewLvl;
        SetArrowEnable();
        // Tiers at or below the talisman's real rank are previewed as activated. Higher tiers keep
        // the default activity state.
        if(vo.rankLvl <= data.rankLvl)
        vo.activityState = 1;
        modelCell.SetData(vo, viewLb);
    }

    /// <summary>
    /// Enables the left arrow from tier 20 upward and the right arrow below 60, matching the range
    /// of lvlArr.
    /// </summary>
    private void SetArrowEnable()
    {
        if (leftBtn != null)
        {
            leftBtn.setEnable(viewLvl >= 20);
        }
        if (rightBtn != null)
        {
            rightBtn.setEnable(viewLvl < 60);
        }
    }

    /// <summary>
    /// Rebuilds the whole right-hand panel from the talisman's config by id, rank grade and quality
    /// level. It sets data.skillId and data.srcId from config as side effects, and ends by passing
    /// data to the promote panel.
    /// </summary>
    public void SetData(TalismanVo obj)
    {
        data = obj;

        // A null talisman is stored but nothing on screen is touched.
        if (data==null)
            return;

        currProLb.text = "";
        nextProLb.text = "";
        // The preview follows the real rank again whenever new data arrives.
        viewLvl = data.rankLvl;
        
        //设置技能
        data.skillId = JsonUtil.getInt(TalismanData.getConfig(), data.id + ".skillId");

        //设置模型
        data.srcId = JsonUtil.getString(TalismanData.getConfig(), data.id + ".srcId."+data.rankGrade);
        modelScale = JsonUtil.getFloat(TalismanData.getConfig(),data.id+".scale");
        List<object> loc=JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".location." + data.rankGrade) as List<object>;
        // The location entry is a three-element list read by index keys "0", "1" and "2" as
        // integers.
        modelPos = new Vector3(JsonUtil.getInt(loc, "0"),JsonUtil.getInt(loc, "1"),JsonUtil.getInt(loc, "2"));
        // The model is refreshed and moved only when the model source changes. Selecting another
        // talisman that uses the same srcId keeps the current preview.
        if (lastModel != data.srcId)
        {
            lastModel = data.srcId;
            OnArrowClick(null);
            modelCell.transform.localPosition = modelPos;
        }
        //设置属性
        activityBtn.gameObject.SetActive(true);
        qualityConfig = JsonUtil.getMiniObject(TalismanData.getConfig(), data.id + ".qualityInfo") as Dictionary<string, object>;
        // proConfig maps each property name to a list indexed by quality level.
        Dictionary<string, object> proConfig = JsonUtil.getMiniObject(qualityConfig, "pro") as Dictionary<string, object>;
        // All arrows are hidden first, so rows left over from an earlier talisman do not keep an
        // arrow.
        for(int i=0;i<arrowList.Count;i++)
        {
            arrowList[i].gameObject.SetActive(false);
        }
        // Uses the first property's list and assumes every property list has the same length.
        // Example: 6 entries give maxLevel 5, with quality levels 0 to 5.
        maxLevel = (JsonUtil.getMiniObject(proConfig, proConfig.Keys.ToArray()[0]) as List<object>).Count-1;
        for (int i = 0; i < proConfig.Count; i++)
        {
            // The value is read with the dotted path "propertyName.qualityLvl" into that
            // property's list.
            int lvl = JsonUtil.getInt(proConfig, proConfig.Keys.ToArray()[i]+"."+data.qualityLvl);
            currProLb.text += LanUtil.StringProfile(new string[] { HtmlUtil.Color(IntensifyUtil.switchProStringToName(proConfig.Keys.ToArray()[i].ToString()) + "：", "00ff00"), "+", lvl.ToString() }) + "\n";
            if (data.activityState == 1)
            {
                if (data.qualityLvl < maxLevel)
                {
                    // The next row shows the difference, not the new total. For example, 120 now
                    // and 150 at the next level gives "+30".
                    int nextLvl = JsonUtil.getInt(proConfig, proConfig.Keys.ToArray()[i] + "." + (data.qualityLvl + 1));
                    arrowList[i].gameObject.SetActive(true);
                    nextProLb.text += HtmlUtil.Color(LanUtil.StringProfile(new string[] { "+", (nextLvl - lvl).ToString() }) + "\n", "00ff00");
                }
            }
        }

        //技能图标
        int n=0;
        int m = 0;
        // Level 0 reads detail entry 0, and level k reads entry k-1, so levels 0 and 1 describe
        // the same entry. Only levels above 0 show a "Lv" label.
        if (data.skillLvl == 0)
        {
            skillLvlLabel.text = "";
            n = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.percent"));
            m = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + data.skillLvl + ".effect.0.value"));
        }
        else
        {
            skillLvlLabel.text = "Lv" + data.skillLvl;
            n = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.percent"));
            m = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), data.skillId + ".detail." + (data.skillLvl - 1) + ".effect.0.value"));
        }
        
        string desStr = JsonUtil.getString(TalismanData.SkillConfig(), data.skillId + ".reMark");
        // The reMark text is a format string: {0} gets the percent and {1} the flat value, both as
        // absolute values wrapped in green color tags.
        skillDes.text = string.Format(desStr, "[00FF00]"+n+"%[-]", "[00FF00]"+m+"[-]");

        skillIcon.Url = UrlManager.ModuleAtlasPath("skill", data.skillId.ToString(), "uiatlas");

        //设置法宝名及信息
        talismanName.text = JsonUtil.getString(TalismanData.getConfig(), data.id + ".name");
        talismanName.MakePixelPerfect();
        // The force figure is worked out from the whole talisman object, so it picks up the skill
        // id set above.
        fightLb.text = TalismanData.GetForceWithTalisman(data).ToString();
       
        //修改状态
        if (data.activityState == 1)
        {
            unActivityObj.gameObject.SetActive(false);
            promoteBtn.gameObject.SetActive(true);

            if (PlayerData.getInstance().data.talismanId == data.id)
            {
                activityBtn.setText(LanUtil.getValue("108405"));
                activityBtn.name = "putOut";
            }
            else
            {
                activityBtn.setText(LanUtil.getValue("108404"));
                activityBtn.name = "putOn";
            }
            currProLb.transform.localPosition = new Vector3(725, -185);
            promoteBtn.gameObject.SetActive(true);
        }
        else
        {
            unActivityObj.gameObject.SetActive(true);
            promoteBtn.gameObject.SetActive(false);
            activityBtn.name = "activityBtn";
            activityBtn.setText(LanUtil.getValue("108409"));
            currProLb.transform.localPosition = new Vector3(785, -185);
            // The first element of the first activityNeed entry is taken as the item id. It goes
            // into the label text and into the label's name for OnMaterialClick.
            string mid = JsonUtil.getString(TalismanData.getConfig(), data.id + ".activityNeed.0.0");
            materialLabel.text = "[u]"+ToolUtil.getItemNameWithColor(MoreUtil.getVoById(mid))+"[-]";
            materialLabel.name = mid;
        }
        //如果阶级不够,则禁止激活
        activityBtn.gameObject.SetActive(data.rankLvl >= 10);
        skillIcon.setGray(data.rankLvl < 10);
        cantActivity.gameObject.SetActive(data.rankLvl < 10);
        // Final say on the promote button, overriding the branch above: it needs activation, rank
        // 10 or more, and a quality level below maxLevel.
        promoteBtn.gameObject.SetActive(data.activityState == 1 && data.rankLvl >= 10 && data.qualityLvl < maxLevel);
        // At max quality nextProLb stays empty, so the current values move right to x 785 and the
        // top-level label appears.
        if (data.qualityLvl >= maxLevel)
        {
            topLvlLabel.gameObject.SetActive(true);
            currProLb.transform.localPosition = new Vector3(785, -185);
        }
        else
        {
            topLvlLabel.gameObject.SetActive(false);
        }
        if (promotePanel != null)
        {
            promotePanel.setData(data,dragList);
        }
    }

    /// <summary>
    /// Replaces the list contents. The list's panel is enabled only when there are more than five
    /// entries.
    /// </summary>
    public void SetListData(List<object> list)
    {
        dragList.setListData(list);
        if (dragList.uiDPanel) dragList.uiDPanel.enabled = list.Count > 5;
    }

    /// <summary>
    /// Applies a quality and skill update given as a Hashtable of boxed ints keyed by field name,
    /// but only when "id" matches the current talisman. It then redraws through SetData and updates
    /// the one list cell holding that talisman.
    /// </summary>
    public void UpdateData(object obj)
    {
        Hashtable hash = obj as Hashtable;
        if (data.id == (int)hash["id"])
        {
            data.qualityLvl = (int)hash["qualityLvl"];
            data.qualityGrade = (int)hash["qualityGrade"];
            data.qualityStar = (int)hash["qualityStar"];
            data.qualityValue = (int)hash["qualityValue"];
            data.skillId = (int)hash["skillId"];
            data.skillLvl  = (int)hash["skillLvl"];
          
            SetData(data);
            // Linear search through the visible cells, stopping at the first cell with a matching
            // id.
            for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
            {
                if ((dragList.getTileList.cellList[i].data as TalismanVo).id == data.id)
                {
                    dragList.getTileList.cellList[i].setValue(data);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Sends activation for an unactivated talisman, or a "sChangeTalisman" Hashtable with "id" and
    /// "isPut". The button's current name picks which one.
    /// </summary>
    private void OnActivityClick(GameObject go)
    {
        switch (go.name)
        {
            case "activityBtn":
                AppFacade.getInstance().SendNotification("sActivityTalismanSoul", data.id);
                break;
            case "putOn":
                Hashtable hash = new Hashtable();
                hash["id"] = data.id;
                hash["isPut"] = true;
                AppFacade.getInstance().SendNotification("sChangeTalisman", hash);
                break;
            case "putOut":
                hash = new Hashtable();
                hash["id"] = data.id;
                hash["isPut"] = false;
                AppFacade.getInstance().SendNotification("sChangeTalisman", hash);
                break;
        }
    }

    /// <summary>
    /// Unlike UpdateData, this replaces data with the incoming object before redrawing, then
    /// updates the matching list cell the same way.
    /// </summary>
    public void ActivityTalisman(TalismanVo vo)
    {
        SetData(vo);
        for (int i = 0; i < dragList.getTileList.cellList.Count; i++)
        {
            if ((dragList.getTileList.cellList[i].data as TalismanVo).id == vo.id)
            {
                dragList.getTileList.cellList[i].setValue(vo);
                break;
            }
        }
    }

    private void OnModelClick(GameObject go)
    {

    }

    /// <summary>
    /// The clicked label's name is the required item id that SetData stored, so the detail view
    /// opens for that item.
    /// </summary>
    private void OnMaterialClick(GameObject go)
    {
        AudioUtil.playClickBtnSound();
        ToolVO vo = MoreUtil.getVoById(go.name);
        ItemDetailUtil.openDetail(12, vo);
    }

    /// <summary>
    /// Swaps the info panel for the promote panel by hiding proObj.
    /// </summary>
    private void OnPromoteClick(GameObject go)
    {
        if (promotePanel!=null)
        {
            proObj.gameObject.SetActive(false);
            promotePanel.ShowPanel(true);
        }
    }

    /// <summary>
    /// Updates only the activity button's text and name to match the new worn state. True means the
    /// talisman is now worn, so the button offers taking it off.
    /// </summary>
    internal void ChangeBtnState(bool p)
    {
       if(p)
       {
          activityBtn.setText(LanUtil.getValue("108405"));
          activityBtn.name = "putOut";
       }
       else
       {
          activityBtn.setText(LanUtil.getValue("108404"));
          activityBtn.name = "putOn";
       }
    }

    /// <summary>
    /// Releases each widget that needs explicit cleanup and nulls its field, then clears
    /// TalismanData.selectItem and resets lastRankStar and lastQualityStar to -1, so static state
    /// does not carry into the next opening.
    /// </summary>
    public override void destroy()
    {
        base.destroy();
        if (bgSprite2 != null)
        {
            bgSprite2.Unload();
            bgSprite2 = null;
        }
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }
        if (fightSprite!=null)
        {
            fightSprite.Clean();
            fightSprite = null;
        }
        if (skillIcon != null)
        {
            skillIcon.Clean();
            skillIcon = null;
        }
        if (skillBg != null)
        {
            skillBg.Clean();
            skillBg = null;
        }
        if (promotePanel!=null)
        {
            promotePanel.dispose();
            promotePanel = null;
        }
        if (TalismanData.selectItem)
        {
            TalismanData.selectItem.clean();
            TalismanData.selectItem = null;
        }
        if (modelCell != null)
        {
            modelCell.dispose();
            modelCell = null;
        }
        if (leftBtn != null)
        {
            leftBtn.dispose();
            leftBtn = null;
        }
        if (rightBtn != null)
        {
            rightBtn.dispose();
            rightBtn = null;
        }
        TalismanData.lastRankStar = -1;
        TalismanData.lastQualityStar = -1;
        // Removes the mediator registered in OnStart, then drops the talisman and commonEquip
        // atlas resources from LoadManager.
        AppFacade.getInstance().RemoveMediator(mediator.MediatorName);

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("talisman", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));
    }
}
