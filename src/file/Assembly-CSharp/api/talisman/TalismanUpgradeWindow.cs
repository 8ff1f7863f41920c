/*
 * Builds and drives the talisman upgrade screen: a horizontal list of talismans, a model preview
 * that steps through rank levels with two arrows, the selected talisman's attribute bonuses,
 * skill, activation or wear controls, and a promote panel. OnStart registers a mediator, builds
 * every widget in InitUI, then sends "sGetTalismanUpgradeInfo". SetListData, SetData, UpdateData,
 * ActivityTalisman and ChangeBtnState are the public entry points that push results into the view.
 * The arrow and button handlers read the data field, so SetData must have run with a non-null
 * talisman before they are used. destroy releases the loaded widgets, clears shared TalismanData
 * state, removes the mediator and unloads the module atlases.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;

public class TalismanUpgradeWindow : Window {

	private TalismanUpgradeMediator mediator;

	private ButtonList buttonList;
	private UISprite bgSprite;
	private SimpleBg bgSprite2;

	/// <summary>
	/// Rank levels the preview snaps to, highest first. OnArrowClick scans them in order and floors
	/// viewLvl to the first one it reaches or exceeds, so 47 becomes 40 and 15 becomes 0.
	/// </summary>
	private int[] lvlArr = new int[] { 60, 40, 20, 0 };

	private DragList dragList;
	private UILabel tipLabel;
	private UILabel emptyLabel;
	private Button activityBtn;

	private GameObject proObj;

    private UIAtlasSimpleBg bg;
	private UILabel talismanName;
    private UIAtlasSimpleBg fightSprite;
	private UILabel fightLb;

	private UISprite titleBg;
	private UILabel titleLb;
	private UILabel currProLb;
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

	private TalismanPromotePanel promotePanel;

	private Dictionary<string, object> rankConfig;

	private TalismanVo data;
    private float modelScale;
    private Vector3 modelPos;
    private string lastModel;

    /// <summary>
    /// Highest rank level index, taken from the length of the first attribute's value list in the
    /// rank config.
    /// </summary>
    private int maxLevel;

    private CustomInlayButton leftBtn;
    private CustomInlayButton rightBtn;
    private TalismanoModelCell modelCell;
    private UILabel viewLb;
    /// <summary>
    /// Rank level shown in the model preview, kept separate from data.rankLvl so the player can
    /// browse levels they have not reached.
    /// </summary>
    private int viewLvl;
    /// <summary>
    /// InitUI runs before the info request is sent, because SetData writes into widgets that InitUI
    /// creates.
    /// </summary>
    protected override void OnStart() {
		base.OnStart();
		this.setSize(1038, 598);
		this.gameObject.name = "TalismanUpgrade";

		this.mediator = new TalismanUpgradeMediator(this);
		AppFacade.getInstance().RegisterMediator(this.mediator);

		this.InitUI();

		AppFacade.getInstance().SendNotification("sGetTalismanUpgradeInfo");
	}

	private void InitUI() {
		var gameObject = new GameObject();
		this.buttonList = gameObject.AddComponent<ButtonList>();
		gameObject.name = "ButtonList";
		gameObject.layer = this.content.layer;
		gameObject.transform.parent = this.content.transform;
		this.buttonList.setType(17, "TalismanUpgrade");
		this.bgSprite = UICreate.createUISprite(this.content, "defaultBoard4", 500, -283);
		this.bgSprite.SetDimensions(938, 477);
		this.bgSprite.name = "bgSprite";
		this.bgSprite.depth = 0;

		this.bgSprite2 = UICreate.createSimpleBg(imageContain, UrlManager.GetImagesPath("talisman/Bg1.png"), 515, -368, 0, 0);
		this.bgSprite2.name = "bgSprite2";
		this.bgSprite2.depth = 0;

        // 左边滚动列表
        this.dragList = new DragList(this.content, new Vector4(32, -181, 330, 456), DragList.Horizontal, "dragList");
        this.dragList.setCell<TalismanItem>(90, 250, 1, 1);
        this.dragList.setLocation(165, -100);
        this.dragList.isHorizontalPage = false;
		this.dragList.setBarVisible(false);
		this.dragList.depth = PopupUtil.getNewDepth();

		// The 300 by 300 collider makes the area around this empty label clickable and routes
		// clicks to OnModelClick.
		this.emptyLabel = UICreate.createLabel(this.content, "", 0, 0, 100, 30, 20);
		this.emptyLabel.pivot = UIWidget.Pivot.Center;
		this.emptyLabel.transform.localPosition = new Vector3(535, -260, -10);
		BoxCollider labelBay = this.emptyLabel.gameObject.AddComponent<BoxCollider>();
		labelBay.center = Vector3.zero;
		labelBay.size = new Vector3(300, 300);
		UIEventListener labelListen = this.emptyLabel.gameObject.AddComponent<UIEventListener>();
		labelListen.onClick = new UIEventListener.VoidDelegate(OnModelClick);

        this.leftBtn = UICreate.createCustomInlayButton(content, "leftArrow", "arrow", "arrow", "", 373, -280, OnArrowClick);
        this.leftBtn.setDepth(2);
        this.leftBtn.setSize(42, 52);
        // A negative x scale mirrors the same arrow sprite so that it points left.
        this.leftBtn.setScale(new Vector3(-1, 1, 1));

        this.rightBtn = UICreate.createCustomInlayButton(content, "rightArrow", "arrow", "arrow", "", 645, -280, OnArrowClick);
        this.rightBtn.setDepth(2);
        this.rightBtn.setSize(42, 52);

        // viewLb is parented to the window object rather than content. It is handed to
        // modelCell.SetData, which receives it on every preview refresh.
        viewLb = UICreate.createLabel(base.gameObject, "", 510, -115, 100, 30, 20);
        viewLb.pivot = UIWidget.Pivot.Center;
        viewLb.name = "viewLb";
        viewLb.fontSize = 24;
        viewLb.depth = 2;


        this.modelCell = UICreate.create<TalismanoModelCell>(content, 0, 0, 0);
        this.modelCell.name = "modelCell";
        this.tipLabel = UICreate.createColorLabel(this.content, LanUtil.getValue("108407"), 342, -508, 100, 30, 20);
		this.tipLabel.name = "tipLabel";
		this.tipLabel.applyGradient = false;
		this.tipLabel.effectStyle = UILabel.Effect.None;
		this.tipLabel.color = new Color(150f / 255f, 10f / 255f, 10f / 255f);
		this.tipLabel.depth = 1;
        this.activityBtn = UICreate.createButton(content,LanUtil.getValue("108409"),510,-463,125,54,22);
		this.activityBtn.name = "activityBtn";
		this.activityBtn.setDepth(2);
		this.activityBtn.onClick = OnActivityClick;
		this.activityBtn.gameObject.SetActive(false);

		this.proObj = UICreate.createGameObject(this.content, 0, 0, 0);
		this.proObj.name = "proObj";

		this.bg = UICreate.createUIAtlasSimpleBg(this.proObj, UrlManager.ModuleAtlasPath("talisman","rightBg"),816, -285, 293, 450);
		this.bg.depth = 1;

		this.talismanName = UICreate.createLabel(this.proObj, "", 751, -90, 100, 30, 20);
		this.talismanName.fontSize = 26;
		this.talismanName.effectStyle = UILabel.Effect.Outline;
		this.talismanName.effectColor = new Color32(71, 49, 67, 255);
		this.talismanName.color = new Color32(255, 241, 19, 255);
		this.talismanName.effectDistance = new Vector2(2, 2);
		this.talismanName.depth = 1;

        this.fightSprite = UICreate.createUIAtlasSimpleBg(this.proObj, UrlManager.ModuleAtlasPath("talisman","fight"),787, -130, 1, 1);
		this.fightSprite.depth = 1;

		this.fightLb = UICreate.createLabel(this.proObj, "", 816, -133, 100, 30, 20);
		this.fightLb.fontSize = 26;
		this.fightLb.effectStyle = UILabel.Effect.Outline;
		this.fightLb.effectColor = new Color32(71, 49, 67, 255);
		this.fightLb.name = "fightLb";
		this.fightLb.depth = 1;

		// The titleBg and titleLb fields are reused for three section headers. After InitUI they
		// reference only the last header created, while the earlier ones stay in the hierarchy.
		this.titleBg = UICreate.createUISprite(this.proObj, "defaultBaseboard5", 0, 0);
		this.titleBg.transform.localPosition = new Vector3(816, -165, 0);
		this.titleBg.SetDimensions(283, 27);
		this.titleBg.depth = 1;
		this.titleBg.name = "titleBg1";
		this.titleLb = UICreate.createLabel(this.proObj, LanUtil.getValue("108402"), 0, 0, 100, 30, 20);
		this.titleLb.pivot = UIWidget.Pivot.Center;
		this.titleLb.name = "proTitle";
		this.titleLb.fontSize = 22;
		this.titleLb.effectStyle = UILabel.Effect.Outline;
		this.titleLb.effectColor = new Color32(71, 49, 67, 255);
		this.titleLb.color = new Color32(60, 253, 255, 255);
		this.titleLb.transform.localPosition = new Vector3(816, -165);
		this.titleLb.depth = 2;

		this.currProLb = UICreate.createLabel(this.proObj, "", 0, 0, 100, 30, 20);
		this.currProLb.name = "currProLb";
		this.currProLb.spacingY = 2;
		this.currProLb.pivot = UIWidget.Pivot.TopLeft;

		this.currProLb.effectStyle = UILabel.Effect.None;
		this.currProLb.transform.localPosition = new Vector3(678, -185);
		this.currProLb.depth = 1;

		this.arrowList = new List<UISprite>();
		// There are four arrows spaced 22 pixels apart, one per line of the attribute labels.
		// SetData shows arrow i next to attribute i when a next-level value exists.
		for (int i = 0; i < 4; i++) {
			UISprite arrow = UICreate.createUISprite(this.proObj, "up_arrow", 0, 0);
			arrow.transform.localPosition = new Vector3(890, -192 - i * 22, 0);
			arrow.SetDimensions(20, 22);
			arrow.depth = 3;
			arrow.name = "arrow_" + (i + 1);
			arrow.gameObject.SetActive(false);
			this.arrowList.Add(arrow);
		}

		this.nextProLb = UICreate.createLabel(this.proObj, "", 0, 0, 100, 30, 20);
		this.nextProLb.name = "nextProLb";
		this.nextProLb.spacingY = 2;
		this.nextProLb.pivot = UIWidget.Pivot.TopLeft;
		this.nextProLb.effectStyle = UILabel.Effect.None;
		this.nextProLb.transform.localPosition = new Vector3(900, -185);
		this.nextProLb.depth = 1;

		// Reassigns the header fields for the skill section. The property header built above keeps
		// its objects.
		this.titleBg = UICreate.createUISprite(this.proObj, "defaultBaseboard5", 0, 0);
		this.titleBg.transform.localPosition = new Vector3(816, -280, 0);
		this.titleBg.SetDimensions(283, 27);
		this.titleBg.depth = 1;
		this.titleBg.name = "titleBg2";
		this.titleLb = UICreate.createLabel(this.proObj, LanUtil.getValue("108403"), 0, 0, 100, 30, 20);
		this.titleLb.pivot = UIWidget.Pivot.Center;
		this.titleLb.name = "skillTitle";
		this.titleLb.fontSize = 22;
		this.titleLb.effectStyle = UILabel.Effect.Outline;
		this.titleLb.effectColor = new Color32(71, 49, 67, 255);
		this.titleLb.color = new Color32(60, 253, 255, 255);
		this.titleLb.transform.localPosition = new Vector3(816, -280);
		this.titleLb.depth = 2;

		this.skillBg = UICreate.createUIAtlasSimpleBg(this.proObj, UrlManager.ModuleAtlasPath("skill","itemBg"),723, -345, 85, 85);
		this.skillBg.setDepth(1);
		this.skillIcon = UICreate.createUIAtlasSimpleBg(proObj,"",724, -344, 80, 80);
		this.skillIcon.setDepth(2);
		this.skillLvlLabel = UICreate.createLabel(this.proObj, "", 720, -370, 100, 30, 20);
		this.skillLvlLabel.name = "skillLvlLabel";
		this.skillLvlLabel.effectStyle = UILabel.Effect.None;
		this.skillLvlLabel.depth = 3;
		this.skillDes = UICreate.createLabel(this.proObj, "", 0, 0, 100, 30, 20);
		this.skillDes.pivot = UIWidget.Pivot.TopLeft;
		this.skillDes.transform.localPosition = new Vector3(770, -305);
		this.skillDes.name = "skillDes";
		this.skillDes.overflowMethod = UILabel.Overflow.ShrinkContent;
		this.skillDes.effectStyle = UILabel.Effect.None;
		this.skillDes.SetDimensions(185, 90);
		this.skillDes.depth = 1;

		// Groups the activation requirement widgets. SetData shows the group only for talismans
		// that are not activated.
		this.unActivityObj = UICreate.createGameObject(this.content, 0, 0, 0);
		this.unActivityObj.name = "unActivityObj";
		this.unActivityObj.gameObject.SetActive(false);

		this.titleBg = UICreate.createUISprite(this.unActivityObj, "defaultBaseboard5", 0, 0);
		this.titleBg.transform.localPosition = new Vector3(816, -420, 0);
		this.titleBg.SetDimensions(283, 27);
		this.titleBg.depth = 1;
		this.titleBg.name = "titleBg3";
		this.titleLb = UICreate.createLabel(this.unActivityObj, LanUtil.getValue("108413"), 0, 0, 100, 30, 20);
		this.titleLb.pivot = UIWidget.Pivot.Center;
		this.titleLb.name = "activityTitle";
		this.titleLb.fontSize = 22;
		this.titleLb.effectStyle = UILabel.Effect.Outline;
		this.titleLb.effectColor = new Color32(71, 49, 67, 255);
		this.titleLb.color = new Color32(60, 253, 255, 255);
		this.titleLb.transform.localPosition = new Vector3(722, -420);
		this.titleLb.depth = 2;

		this.needMaterial = UICreate.createLabel(this.unActivityObj, LanUtil.getValue("108414"), 710, -455, 100, 30, 20);
		this.needMaterial.name = "needMaterial";
		this.needMaterial.effectStyle = UILabel.Effect.None;
		this.needMaterial.depth = 1;

		this.materialLabel = UICreate.createLabel(this.unActivityObj, "", 0, 0, 100, 30, 20);
		this.materialLabel.pivot = UIWidget.Pivot.Center;
		this.materialLabel.name = "materialLabel";
		this.materialLabel.effectStyle = UILabel.Effect.None;
		this.materialLabel.transform.localPosition = new Vector3(845, -485);
		this.materialLabel.depth = 1;
		// Gives the material name a 180 by 40 click area. SetData renames the label to the
		// material id, which OnMaterialClick reads back from go.name.
		labelBay = this.materialLabel.gameObject.AddComponent<BoxCollider>();
		labelBay.center = Vector3.zero;
		labelBay.size = new Vector3(180, 40);
		labelListen = this.materialLabel.gameObject.AddComponent<UIEventListener>();
		labelListen.onClick = new UIEventListener.VoidDelegate(OnMaterialClick);

        this.promoteBtn = UICreate.createButton(proObj, LanUtil.getValue("108406"), 816, -450, 125, 54, 22);
		this.promoteBtn.name = "promoteBtn";
		this.promoteBtn.setDepth(2);
		this.promoteBtn.gameObject.SetActive(false);
		this.promoteBtn.onClick = OnPromoteClick;

		this.topLvlLabel = UICreate.createLabel(this.proObj, LanUtil.getValue("108415"), 800, -450, 100, 30, 20);
		this.topLvlLabel.name = "topLvlLabel";
		this.topLvlLabel.depth = 1;
		this.topLvlLabel.fontSize = 22;
		this.topLvlLabel.color = Color.red;
		this.topLvlLabel.gameObject.SetActive(false);

		// The panel gets proObj so it can manage the property block that OnPromoteClick hides when
		// the panel opens.
		this.promotePanel = UICreate.create<TalismanPromotePanel>(content, 1275, 0, -100);
		this.promotePanel.proObj = this.proObj;
		this.promotePanel.isUpgrade = true;
	}

    /// <summary>
    /// 切换左边模型显示
    /// </summary>
    private void OnArrowClick(GameObject go) {
        // The preview copy carries only id and isUpgrade from the real data. Its rank level comes
        // from viewLvl, and it is marked unlocked below only when that level is already owned.
        var tempData = new TalismanVo();
        tempData.id = data.id;
        tempData.isUpgrade = data.isUpgrade;
        // Floors viewLvl to a step in lvlArr before moving. For example, after SetData with
        // rankLvl 35, a call with null floors to 20 and shows level 20 without moving.
        for (int i = 0; i < lvlArr.Length; i++) {
            if (viewLvl >= lvlArr[i]) {
                viewLvl = lvlArr[i];
                break;
            }
        }


        // A null argument only refreshes the preview at the floored level. Named arrows move one
        // 20-level step, and the method returns without redrawing when the step would pass either
        // end.
        if (go != null) {
            switch (go.name) {
                case "rightArrow":
                    if (viewLvl < TalismanData.maxUpgradeLvl - 10) {
                        viewLvl += 20;
                    } else {
                        return;
                    }
                    break;
                case "leftArrow":
                    if (viewLvl >= 20) {
                        // For example, a left click at 40 gives 20, and a left click at 0 returns.
                        viewLvl -= 20;
                    } else if(viewLvl > 0 && viewLvl < 20) {
                        viewLvl = 0;
                    } else {
                        return;
                    }
                    break;
                default:
                    break;
            }
        }

        tempData.rankLvl = viewLvl;
        SetArrowEnable();
        // Levels at or below the owned rank show as activated in the preview. Higher levels keep
        // the default activity state of a new TalismanVo.
        if (tempData.rankLvl <= data.rankLvl) tempData.activityState = 1;
        modelCell.SetData(tempData, viewLb);
    }

    /// <summary>
    /// These bounds mirror lvlArr: left works from 20 upward and right works below 60, so the
    /// buttons grey out at the ends of the range.
    /// </summary>
    private void SetArrowEnable() {
        if (leftBtn != null) {
            leftBtn.setEnable(viewLvl >= 20);
        }
        if (rightBtn != null) {
            rightBtn.setEnable(viewLvl < 60);
        }
    }

    /// <summary>
    /// A null argument is stored and returns at once, leaving the previous display unchanged.
    /// Config values are read by path strings such as "id.scale" or "id.srcId.rankGrade".
    /// </summary>
    public void SetData(TalismanVo obj) {
		this.data = obj;
		if (this.data == null) {
			return;
		}
		this.currProLb.text = "";
		this.nextProLb.text = "";
        // viewLvl is reset to the owned rank each time. The preview itself is redrawn only inside
        // the model-change check below.
        viewLvl = data.rankLvl;
		this.data.skillId = JsonUtil.getInt(TalismanData.getConfig(), this.data.id + ".skillId");
		this.modelScale = JsonUtil.getFloat(TalismanData.getConfig(), this.data.id + ".scale");
		this.data.srcId = JsonUtil.getString(TalismanData.getConfig(), this.data.id + ".srcId." + this.data.rankGrade);
		// The location entry is a list of three numbers used as the model's x, y and z position
		// for the current grade.
		var pos = JsonUtil.getMiniObject(TalismanData.getConfig(), this.data.id + ".location." + this.data.rankGrade) as List<object>;
		this.modelPos = new Vector3(JsonUtil.getInt(pos, "0"), JsonUtil.getInt(pos, "1"), JsonUtil.getInt(pos, "2"));
        // The preview is rebuilt and repositioned only when the model source changes. Refreshes
        // that keep the same model leave the current preview and its position alone.
        if (lastModel != data.srcId) {
            lastModel = data.srcId;
            OnArrowClick(null);
            modelCell.transform.localPosition = modelPos;
        }
		this.activityBtn.gameObject.SetActive(true);
		this.rankConfig = JsonUtil.getMiniObject(TalismanData.getConfig(), this.data.id + ".rankInfo") as Dictionary<string, object>;
        var proConfig = JsonUtil.getMiniObject(this.rankConfig, "pro") as Dictionary<string, object>;
		for (int i = 0; i < this.arrowList.Count; i++) {
			this.arrowList[i].gameObject.SetActive(false);
		}
        // The first attribute's list length sets the maximum for all attributes. A list of 61
        // values gives maxLevel 60, so valid indices run from 0 to 60.
        this.maxLevel = (JsonUtil.getMiniObject(proConfig, Enumerable.ToArray(proConfig.Keys)[0]) as List<object>).Count - 1;
		for (int i = 0; i < proConfig.Count; i++) {
			// Reads the attribute value at index rankLvl from that attribute's list.
			var curvalue = JsonUtil.getInt(proConfig, Enumerable.ToArray(proConfig.Keys)[i] + "." + this.data.rankLvl);
			this.currProLb.text += LanUtil.StringProfile(new string[] { HtmlUtil.Color(IntensifyUtil.switchProStringToName(Enumerable.ToArray(proConfig.Keys)[i].ToString()) + "：", "00ff00"), "+", curvalue.ToString() }) + "\n";
			// A next-level delta is shown only for activated talismans below maxLevel. For
			// example, a current value of 120 and a next value of 150 show "+30" in green beside
			// the arrow.
			if (this.data.activityState == 1) {
				if (this.data.rankLvl < maxLevel) {
					int nextvalue = JsonUtil.getInt(proConfig, Enumerable.ToArray(proConfig.Keys)[i] + "." + (this.data.rankLvl + 1));
                    this.arrowList[i].gameObject.SetActive(true);
                    this.nextProLb.text += HtmlUtil.Color(LanUtil.StringProfile(new string[] { "+", (nextvalue - curvalue).ToString() }) + "\n", "00ff00");
                }
			}
		}

		int skillViewPercent = 0, skillViewValue = 0;
		// With skill level 0, the first detail entry is shown as a preview and the level label is
		// blank. Otherwise the entry at skillLvl - 1 is used. Mathf.Abs shows negative config
		// values as positive.
		if (this.data.skillLvl == 0) {
			this.skillLvlLabel.text = "";
			skillViewPercent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), this.data.skillId + ".detail." + this.data.skillLvl + ".effect.0.percent"));
			skillViewValue = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), this.data.skillId + ".detail." + this.data.skillLvl + ".effect.0.value"));
		} else {
			this.skillLvlLabel.text = "Lv" + this.data.skillLvl;
			skillViewPercent = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), this.data.skillId + ".detail." + (this.data.skillLvl - 1) + ".effect.0.percent"));
			skillViewValue = Mathf.Abs(JsonUtil.getInt(TalismanData.SkillConfig(), this.data.skillId + ".detail." + (this.data.skillLvl - 1) + ".effect.0.value"));
		}
		var desc = JsonUtil.getString(TalismanData.SkillConfig(), this.data.skillId + ".reMark");

		// The description is a format string: slot 0 receives the green percent and slot 1
		// receives the green flat value.
		this.skillDes.text = string.Format(desc,"[00FF00]" + skillViewPercent + "%[-]", "[00FF00]"+ skillViewValue+ "[-]");
        skillIcon.Url = UrlManager.ModuleAtlasPath("skill", data.skillId.ToString());

		this.talismanName.text = JsonUtil.getString(TalismanData.getConfig(), this.data.id + ".name");
		this.talismanName.MakePixelPerfect();
		this.fightLb.text = TalismanData.GetForceWithTalisman(this.data).ToString();
		// The activity button's name encodes the action OnActivityClick will take. For activated
		// talismans it becomes putOut when the player currently wears this talisman, and putOn
		// otherwise.
		if (this.data.activityState == 1) {
			this.unActivityObj.SetActive(false);
			this.promoteBtn.gameObject.SetActive(true);
			if (PlayerData.getInstance().data.talismanId == this.data.id) {
				this.activityBtn.setText(LanUtil.getValue("108405"));
				this.activityBtn.name = "putOut";
			} else {
				this.activityBtn.setText(LanUtil.getValue("108404"));
				this.activityBtn.name = "putOn";
			}
			this.currProLb.transform.localPosition = new Vector3(678, -185);
			this.promoteBtn.gameObject.SetActive(true);
            this.skillIcon.setGray(false);
		} else {
			this.unActivityObj.SetActive(true);
			this.promoteBtn.gameObject.SetActive(false);
			this.activityBtn.name = "activityBtn";
			this.activityBtn.setText(LanUtil.getValue("108409"));
			this.currProLb.transform.localPosition = new Vector3(738, -185);
			var materialId = JsonUtil.getString(TalismanData.getConfig(), this.data.id + ".activityNeed.0.0");
			this.materialLabel.text = "[u]" + ToolUtil.getItemNameWithColor(MoreUtil.getVoById(materialId)) + "[-]";
			this.materialLabel.name = materialId;
            this.skillIcon.setGray(false);
        }
		// Runs after the activation branch, so at max level the promote button is hidden and the
		// top-level notice is shown even though that branch showed promote.
		if (this.data.rankLvl >= maxLevel) {
			this.promoteBtn.gameObject.SetActive(false);
			this.topLvlLabel.gameObject.SetActive(true);
			this.currProLb.transform.localPosition = new Vector3(738, -185);
		} else {
			this.topLvlLabel.gameObject.SetActive(false);
		}
		if (this.promotePanel != null)
			this.promotePanel.setData(this.data, this.dragList);
	}

	/// <summary>
	/// The list's panel is enabled only when there are more than five entries.
	/// </summary>
	public void SetListData(List<object> list) {
		this.dragList.setListData(list);
        if (dragList.uiDPanel)
            dragList.uiDPanel.enabled = list.Count > 5;
	}

	/// <summary>
	/// The hash must hold boxed int values under id, rankLvl, rankGrade, rankStar and rankValue.
	/// Unboxing throws if a key is missing or holds another type. Updates for a different talisman
	/// than the one displayed are ignored.
	/// </summary>
	public void UpdateData(object obj) {
		Hashtable hash = obj as Hashtable;
		if (this.data.id == (int)hash["id"]) {
			this.data.rankLvl = (int)hash["rankLvl"];
			this.data.rankGrade = (int)hash["rankGrade"];
			this.data.rankStar = (int)hash["rankStar"];
			this.data.rankValue = (int)hash["rankValue"];
			this.SetData(this.data);
			// After redrawing the details, the matching list cell is refreshed. The search stops
			// at the first cell with the same id.
			for (int i = 0; i < this.dragList.getTileList.cellList.Count; i++) {
				if ((this.dragList.getTileList.cellList[i].data as TalismanVo).id == this.data.id) {
					this.dragList.getTileList.cellList[i].setValue(this.data);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Dispatches on the button name set by SetData or ChangeBtnState. Wear and remove both send
	/// sChangeTalisman, with isPut telling them apart.
	/// </summary>
	private void OnActivityClick(GameObject go) {
		switch (go.name) {
			case "activityBtn":
				AppFacade.getInstance().SendNotification("sActivityTalismanUpgrade", this.data.id);
				break;
			case "putOn": {
				Hashtable hash = new Hashtable();
				hash["id"] = this.data.id;
				hash["isPut"] = true;
				AppFacade.getInstance().SendNotification("sChangeTalisman", hash);
				break;
			}
			case "putOut": {
				Hashtable hash = new Hashtable();
				hash["id"] = this.data.id;
				hash["isPut"] = false;
				AppFacade.getInstance().SendNotification("sChangeTalisman", hash);
				break;
			}
			default:
				break;
		}
	}

	/// <summary>
	/// Unlike UpdateData, this replaces the displayed data with vo without checking ids, then
	/// refreshes the first list cell with the same id.
	/// </summary>
	public void ActivityTalisman(TalismanVo vo) {
		this.SetData(vo);
		for (int i = 0; i < this.dragList.getTileList.cellList.Count; i++) {
			if ((this.dragList.getTileList.cellList[i].data as TalismanVo).id == vo.id) {
				this.dragList.getTileList.cellList[i].setValue(vo);
				break;
			}
		}
	}
	private void OnModelClick(GameObject go) {

	}
	/// <summary>
	/// go.name holds the material id that SetData stored on the label.
	/// </summary>
	private void OnMaterialClick(GameObject go) {
		AudioUtil.playClickBtnSound();
		var vo = MoreUtil.getVoById(go.name);
		ItemDetailUtil.openDetail(12, vo);
	}

	/// <summary>
	/// The property block and the promote panel occupy the view in turn. The block is hidden before
	/// the panel is shown.
	/// </summary>
	private void OnPromoteClick(GameObject go) {
		if (this.promotePanel != null) {
			this.proObj.gameObject.SetActive(false);
			this.promotePanel.ShowPanel(true);
		}
	}

	/// <summary>
	/// true means the talisman is now worn, so the button offers removal as putOut. false offers
	/// wearing as putOn.
	/// </summary>
	internal void ChangeBtnState(bool p) {
		if (p) {
			this.activityBtn.setText(LanUtil.getValue("108405"));
			this.activityBtn.name = "putOut";
		} else {
			this.activityBtn.setText(LanUtil.getValue("108404"));
			this.activityBtn.name = "putOn";
		}
	}
	/// <summary>
	/// Besides freeing this window's widgets, it clears the shared TalismanData selection and
	/// resets the last star values to -1, so the next opening starts from that state.
	/// </summary>
	public override void destroy() {
		base.destroy();
		if (this.bgSprite2 != null) {
			this.bgSprite2.Unload();
			this.bgSprite2 = null;
		}
		if (this.dragList != null) {
			this.dragList.dispose();
			this.dragList = null;
		}
		if (this.bg != null) {
			this.bg.Clean();
			this.bg = null;
		}
		if (this.fightSprite != null) {
			this.fightSprite.Clean();
			this.fightSprite = null;
		}
		if (this.skillIcon != null) {
			this.skillIcon.Clean();
			this.skillIcon = null;
		}
		if (this.skillBg != null) {
			this.skillBg.Clean();
			this.skillBg = null;
		}
		if (this.promotePanel != null) {
			this.promotePanel.dispose();
			this.promotePanel = null;
		}
		if (TalismanData.selectItem) {
			TalismanData.selectItem.clean();
			TalismanData.selectItem = null;
		}

        if (modelCell != null) {
            modelCell.dispose();
            modelCell = null;
        }

        if (leftBtn != null) {
            leftBtn.dispose();
            leftBtn = null;
        }

        if (rightBtn != null) {
            rightBtn.dispose();
            rightBtn = null;
        }

		TalismanData.lastRankStar = -1;
		TalismanData.lastQualityStar = -1;

		// The mediator registered in OnStart is removed by name, and the two module atlases are
		// unloaded.
		AppFacade.getInstance().RemoveMediator(this.mediator.MediatorName);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("talisman", "uiatlas"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("commonEquip", "uiatlas"));
	}
}
