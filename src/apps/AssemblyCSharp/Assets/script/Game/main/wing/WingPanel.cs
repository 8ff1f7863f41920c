/*
 * Drives a Unity NGUI tab that shows one wing in one of two states. A wing at level 0 is not yet
 * activated and gets a preview layout; any other level is activated and gets a levelling layout.
 * Start builds two hidden container objects, and CreateChildren fills them with widgets that are
 * created once and reused. SetData reads the wing's config entry, fills both layouts and decides
 * which one is visible. It also compares WingVO.lastLvl with the new level to start one-shot
 * effects, which are tracked in effectList and urlList and cleared by a removeEffect timer
 * callback. Clicks turn into S_LvlUpWing and S_ChangeWing notifications.
 * NoMoreTipsWindow.tipsDic2["WingLvlUp"] is kept equal to the auto-buy checkbox, and it decides
 * whether a shortage popup appears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// A MonoBehaviour tab panel implementing ITabbed. Its widgets hang under either unActivityObj or
/// activityObj, and SetIsActivity shows exactly one of the two, so each layout is only visible in
/// the matching wing state.
/// </summary>
public class WingPanel : MonoBehaviour,ITabbed
{
    // Fields
    protected Button activityBtn;
    /// <summary>
    /// Parent for the widgets of a wing that is not yet activated (wingLvl 0). SetIsActivity always
    /// sets it to the opposite visibility of activityObj.
    /// </summary>
    private UnityEngine.GameObject unActivityObj;
    /// <summary>
    /// Parent for the levelling widgets that are shown once the wing has a level above 0.
    /// </summary>
    private UnityEngine.GameObject activityObj;

    /// <summary>
    /// progress1 to progress3 are filled sprites, one per stage between the thresholds in jieList.
    /// SetData turns on the sprites up to the current stage and sets the fill of the current
    /// stage's sprite only.
    /// </summary>
    private UIAtlasSimpleBg progress1;
    private UIAtlasSimpleBg progress2;
    private UIAtlasSimpleBg progress3;
    /// <summary>
    /// The button is renamed between "hideBtn" and "equipBtn" in SetData and rChangeWing, because
    /// OnBtnClick dispatches on the GameObject name rather than on the button reference.
    /// </summary>
    protected Button hideBtn;
    private List<UISprite> baseFrame;
    /// <summary>
    /// The wing being shown, assigned in SetData. Its wingId, wingLvl and wingProcess drive every
    /// refresh and the level-up request.
    /// </summary>
    public WingInfo data;
    private UISprite titleBg;
    private UILabel title;
    private UISprite proBg;
    private UILabel proTitle;
    private UILabel currentProLabel;
    private UILabel nextProLabel;
    private UILabel skillDes1;
    private ProgressBar bar;
    private UILabel itemCostLabel;
    private MoneyLabel moneyLabel;
    private MoneyLabel moneyLabel2;
    private CheckBox autoBuyBox;
    protected Button lvlUpBtn;
    private ToolImage itemImage;
    /// <summary>
    /// The three item slots created in CreateChildren, placed at the rows of itemPos. SetData fills
    /// them by index from the config's wingItem list, and SetGray greys slot i by comparing against
    /// jieList[i].
    /// </summary>
    private List<ToolImage> imageArr;
    /// <summary>
    /// Config entry for data.wingId, taken from WingConfig in SetData.
    /// </summary>
    protected Dictionary<string, object> configData;
    /// <summary>
    /// Per-level cost table from config. Entry L is the cost of going up from level L: "L.0.0" is
    /// the item key, "L.0.1" the item count and "L.1.1" the money. Entry 0 is the activation cost.
    /// </summary>
    private List<object> costItem;
    /// <summary>
    /// Set in SetData for activated wings from ToolUtil.isMaterialEnough. OnBtnClick reads it to
    /// decide whether a shortage popup is needed.
    /// </summary>
    private bool IsMaterialEnough;
    private string itemName;
    /// <summary>
    /// Holds the config item count for the next level until SetData turns it into the absolute
    /// difference from the bag count. OnBtnClick uses it as the number of items to buy.
    /// </summary>
    private int itemCount;
    private ToolVO itemVo;
    /// <summary>
    /// urlList and effectList record every loaded effect resource and every instantiated effect, so
    /// dispose can release and destroy them all.
    /// </summary>
    private List<String> urlList;
    private List<GameObject> effectList;

    /// <summary>
    /// Each effect field below holds at most one live instance. loadEffectComplete destroys the
    /// previous instance before creating a new one, and removeEffect destroys and nulls them.
    /// </summary>
    private GameObject activeEffect;
    private GameObject xiShouEffect;
    private GameObject rotationEffect;
    private GameObject getWingEffect;
    private GameObject wingEffect;
    private GameObject skillLvlUpEffect;
    /// <summary>
    /// The "Anchor" under the UI root camera. It is pushed out to x 5000 while the activation
    /// animation plays and put back to zero by removeEffect and dispose.
    /// </summary>
    private Transform uiAnchor;

    protected AssemblyCSharp.RotationPlayer rotationPlayer;

    private SimpleBg leftBg;
    /// <summary>
    /// Stage thresholds from the config's "level" list. Index 0 is the activation level, and
    /// indices 1 and 2 bound the second and third stages for the progress sprites, slot greying and
    /// effect placement.
    /// </summary>
    private List<object> jieList;
    /// <summary>
    /// From config "active_skill". Index 0 is the skill id, and the remaining entries are the wing
    /// levels at which the skill unlocks or upgrades, read in ascending order by the name loop in
    /// SetData.
    /// </summary>
    private List<object> activeSkill;
    /// <summary>
    /// Three x,y rows. Row i is the local position of imageArr[i], and the xiShou effect reuses the
    /// row of the stage just reached.
    /// </summary>
    private float[,] itemPos= new float[,] { { 236F, -72F }, { 365F, -298F }, { 117F, -298F } };
    /// <summary>
    /// Set to true when a shortage popup is shown. The popup's OK callback is sendLvlUpNotic, which
    /// then sends autoBuy=1 even though the checkbox is unchecked.
    /// </summary>
    private bool isClickNoMore = false;
    /// <summary>
    /// Set to true by CreateChildren and cleared by SetGray, which runs 0.25 s after an activated
    /// SetData. While it is true, SetIsActivity rebuilds the model and SetGray recolours the item
    /// slots.
    /// </summary>
    private bool isFirstOpen = true;
    private UILabel skillName;
    private UISprite rightTitle;
    private UISprite currentBg;
    private UILabel currentLabel;
    private UISprite cutOff;
    private UIAtlasSimpleBg skillBg;
    private UIAtlasSimpleBg skillBgImage;
    private groupSprite rightBg;
    private UISprite frameBg;
    private UILabel tipsLabel;
    private UISprite gouSprite;
    private UILabel skillDes;
    private UILabel describeLabel;


    private UILabel lblTips;
    private ModelPlayer playerModel;
    /// <summary>
    /// WingVO.currentWingId as it was at the last button click. The activation animation shows this
    /// previous wing on its temporary model before UpdateModel swaps in the new one.
    /// </summary>
    private int lastId=0;

    /// <summary>
    /// Creates the lists and both containers before calling OnStart, so any work done in OnStart
    /// can already rely on them. Both containers start hidden until SetIsActivity picks one.
    /// </summary>
    void Start()
    {
        urlList = new List<string>();
        effectList = new List<GameObject>();
        imageArr = new List<ToolImage>();
        jieList = new List<object>();
        activeSkill = new List<object>();
        costItem = new List<object>();

        unActivityObj = UICreate.createGameObject(this.gameObject);
        unActivityObj.name = "unActivityObj";
        activityObj = UICreate.createGameObject(this.gameObject);
        activityObj.name = "activityObj";
        unActivityObj.gameObject.SetActive(false);
        unActivityObj.transform.localPosition = new Vector3(93, -15);
        activityObj.gameObject.SetActive(false);
        this.gameObject.transform.localScale = Vector3.one;
        // Extension point for subclasses; the base implementation is empty.
        OnStart();
    }

    protected virtual void OnStart()
    {

    }

    /// <summary>
    /// Builds every widget of both layouts. Each widget is guarded by a null check, so calling this
    /// again keeps the existing instances. The trailing part runs on every call: it hides
    /// moneyLabel2, clears the auto-buy checkbox and resets tipsDic2["WingLvlUp"] to false, so
    /// every opening starts with popups enabled.
    /// </summary>
    protected void CreateChildren()
    {
        isFirstOpen = true;
        if (currentBg == null)
        {
            currentBg = UICreate.createUISprite(unActivityObj, "titleBg2", 141, -360);
            currentBg.SetDimensions(385,40);
            currentBg.depth = 2;
        }
        if (currentLabel == null)
        {
            currentLabel = UICreate.createLabel(unActivityObj, "", 10, -360, 100, 30);
            currentLabel.name = "CurrentLabel";
            currentLabel.fontSize = 20;
            currentLabel.depth = 2;
        }
        if (tipsLabel == null)
        {
            // This first label, with fixed text 106501, is not kept. The tipsLabel field is
            // overwritten on the next statement, so later SetData calls write into the second
            // label, tipsLabel2.
            tipsLabel = UICreate.createBlackLabel(unActivityObj, LanUtil.getValue(106501), 436, -42, 100, 30);
            tipsLabel.name = "tipsLabel1";
            tipsLabel.fontSize = 20;
            tipsLabel.depth = 2;
            tipsLabel = UICreate.createLabel(unActivityObj, "", 436, -73, 100, 30);
            tipsLabel.name = "tipsLabel2";
            tipsLabel.fontSize = 20;
            tipsLabel.depth = 2;
        }
        if (cutOff == null)
        {
            cutOff = UICreate.createUISprite(unActivityObj, "cutoffRule", 597, -125);
            cutOff.type = UISprite.Type.Sliced;
            cutOff.SetDimensions(322, 4);
            cutOff.depth = 2;
            cutOff.name = "cutOff";
        }
     
      
        if (skillDes == null)
        {
            skillDes = UICreate.createBlackLabel(unActivityObj, "", 534, -151, 100, 30);
            skillDes.name = "skillDes";
            skillDes.pivot = UIWidget.Pivot.TopLeft;
            skillDes.overflowMethod = UILabel.Overflow.ResizeHeight;
            skillDes.SetDimensions(210, 20);
            skillDes.fontSize = 20;
            skillDes.depth = 2;
        }
        if (describeLabel == null)
        {
            describeLabel = UICreate.createLabel(unActivityObj, "", 411, -264, 100, 30);
            describeLabel.name = "describeLabel";
            describeLabel.fontSize = 20;
            describeLabel.pivot = UIWidget.Pivot.TopLeft;
            describeLabel.spacingY = 5;
            describeLabel.depth = 2;
        }
        if (activityBtn == null)
        {
            activityBtn = UICreate.createButton(unActivityObj, LanUtil.getValue(106503), 706, -336, 125, 54);
            activityBtn.name = "activityBtn";
            activityBtn.onClick = this.OnBtnClick;
            activityBtn.setDepth(2);
           
           
        }
        if (rotationPlayer == null)
        {
            // The rotating preview model sits lower for career 3 (-392 instead of -382).
            // SetIsActivity repeats the same rule when it moves the model.
            rotationPlayer = new RotationPlayer(this.gameObject, "", null, null, null);
            rotationPlayer.setLocation(226, (PlayerData.getInstance().data.career == 3 ? -392 : -382), -200);
        }
        if (leftBg == null)
        {
            leftBg = UICreate.createSimpleBg(this.gameObject, UrlManager.GetImagesPath("others/view_bg2.png"), 231, -219);
            leftBg.depth = 1;
            leftBg.name = "leftBg";

        }
        if (rightBg == null)
        {
            rightBg = UICreate.creategroupSprite(this.gameObject, "defaultBaseboard7", 691, -286, 442, 264,1,2,32,25);
            rightBg.depth = 0;
            rightBg.name = "rightBg" ;
        }
        if (frameBg == null)
        {
            frameBg = UICreate.createUISprite(unActivityObj, "defaultBaseboard5", 600, -128);
            frameBg.type = UISprite.Type.Sliced;
            frameBg.SetDimensions(424, 226);
            frameBg.depth = 1;
            frameBg.name = "frameBg";
        }

        if (skillName == null)
        {

            skillName = UICreate.createLabel(this.gameObject, "", 581, -189, 100, 30);
            skillName.name = "skillName";
            skillName.fontSize = 20;
            skillName.color = Color.green;
            skillName.depth = 2;
        }
        if (skillBg == null)
        {
            skillBg = UICreate.createUIAtlasSimpleBg(this.gameObject, "", 523, -222, 85, 85);
            skillBg.setDepth( 2 );
        }
        if (skillBgImage == null)
        {
            skillBgImage = UICreate.createUIAtlasSimpleBg(this.gameObject, UrlManager.ModuleAtlasPath("skill", "itemBg", "uiatlas"), 523, -221, 88, 88);
            skillBgImage.setDepth( 1 );
        }
        if (lblTips == null)
        {
            // Hint label in the activated layout. OnClickAutoBuy hides it whenever auto-buy is
            // selected, and the gold cost label takes its place.
            lblTips = UICreate.createLabel(activityObj, "长按按钮可连续点击", 528, -396, 100, 30);

        }
        if (progress1 == null)
        {
            // The three progress sprites use Filled type. progress1 and progress3 fill vertically
            // and progress2 fills horizontally. All start hidden until SetData picks the stage.
            progress1 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath("wing", "progress", "uiatlas"), 333, -166, 125, 208);
            progress1.type = UISprite.Type.Filled;
            progress1.fillDirection = UISprite.FillDirection.Vertical;
            progress1.invert = true;
            progress1.setDepth( 2 );
            progress1.gameObject.SetActive(false);
        }
        if (progress2 == null)
        {
            progress2 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath("wing", "progress2", "uiatlas"), 228, -350, 204, 58);
            progress2.type = UISprite.Type.Filled;
            progress2.fillDirection = UISprite.FillDirection.Horizontal;
            progress2.invert = true;
            progress2.setDepth( 2 );
            progress2.gameObject.SetActive(false);
          
        }
        if (progress3 == null)
        {
            progress3 = UICreate.createUIAtlasSimpleBg(activityObj, UrlManager.ModuleAtlasPath("wing", "progress3", "uiatlas"), 134, -167, 122, 216);
            progress3.type = UISprite.Type.Filled;
            progress3.fillDirection = UISprite.FillDirection.Vertical;
            progress3.invert = false;
            progress3.setDepth( 2 );
            progress3.gameObject.SetActive(false);
        }
        if (hideBtn == null)
        {
            hideBtn = UICreate.createButton(activityObj, LanUtil.getValue(106504), 70, -375, 125, 54);
            hideBtn.name = "hideBtn";
            hideBtn.setSize(109, 52);
            hideBtn.onClick = this.OnBtnClick;
            hideBtn.setDepth( 2 );
        }       
        if (itemImage == null)
        {
            // Guarded by itemImage being null, so the three slots are created once. itemImage ends
            // up pointing at the last slot, while all three are kept in imageArr.
            for (int i = 0; i < 3; i++)
            {
                itemImage = UICreate.create<ToolImage>(activityObj);
                itemImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
                itemImage.cellType = 12;
                itemImage.name = "ItemImage_" + i;
                itemImage.setPackImageDepth(NGUITools.CalculateNextDepth(this.gameObject));
                itemImage.transform.localPosition = new Vector3(itemPos[i,0], itemPos[i,1], 0);
                imageArr.Add(itemImage);
            }
        }
        if (baseFrame == null)
        {
            int i;
            baseFrame = new List<UISprite>();
            for (i = 0; i < 3; i++)
            {
                // Three 442x26 rows 30 units apart, at y -76, -106 and -136.
                baseFrame.Add(UICreate.createUISprite(activityObj, "defaultBaseboard5", 581 + 110, -76F - (i * 30F)));
                baseFrame[i].name = "baseFrame" + i;
                baseFrame[i].SetDimensions(442, 26);
            }
        }
        if (rightTitle == null)
        {
            rightTitle = UICreate.createUISprite(activityObj, "titleBg6", 693, -36);
            rightTitle.SetDimensions(336, 36);
        }
        if (titleBg == null)
        {
            titleBg = UICreate.createUISprite(activityObj, "titleBg6", 568, -35);
            titleBg.type = UISprite.Type.Sliced;
            titleBg.SetDimensions(340, 35);
            titleBg.depth = 1;
            titleBg.name = "titleBg";
            titleBg.gameObject.SetActive(false);
        }
        if (title == null)
        {
            title = UICreate.createColorLabel(activityObj, "", 688, -36, 100, 30);
            title.name = "title";
            title.pivot = UIWidget.Pivot.Center;
            title.effectStyle = UILabel.Effect.Outline;
            title.effectColor = new Color(147f / 255, 45f / 255, 205f / 255);
            title.fontSize = 24;
            title.depth = 2;
        }
        if (proBg == null)
        {
            proBg = UICreate.createUISprite(activityObj, "titleBg7", 524, -76);
            proBg.type = UISprite.Type.Sliced;
            proBg.SetDimensions(108, 27);
            proBg.depth = 1;
            proBg.name = "proBg";
        }
        if (proTitle == null)
        {
            proTitle = UICreate.createLabel(activityObj, LanUtil.getValue(106506), 484, -77, 100, 30);
            proTitle.name = "proTitle";
            proTitle.effectStyle = UILabel.Effect.Outline;
            proTitle.pivot = UIWidget.Pivot.Left;
            proTitle.color = new Color(214f / 255, 204f / 255, 1);
            proTitle.fontSize = 20;
            proTitle.depth = 2;
        }
        if (currentProLabel == null)
        {
            currentProLabel = UICreate.createBlackLabel(activityObj, "", 483, -126, 100, 30);
            currentProLabel.name = "currentProLabel";
            currentProLabel.fontSize = 20;
            currentProLabel.depth = 2;
            currentProLabel.color = Color.white;
            currentProLabel.spacingY = 11;
        }
        if (nextProLabel == null)
        {
            nextProLabel = UICreate.createBlackLabel(activityObj, "", 835, -126, 100, 30);
            nextProLabel.name = "nextProLabel";
            nextProLabel.fontSize = 20;
            nextProLabel.depth = 2;
            nextProLabel.color = Color.white;
            nextProLabel.spacingY = 11;
        }
        if (gouSprite == null)
        {
            gouSprite = UICreate.createUISprite(activityObj, "CheckBox_selectedImage", 490, -230);
            
            gouSprite.SetDimensions(34, 34);
            gouSprite.depth = 3;
            gouSprite.name = "gouSprite";
            gouSprite.gameObject.SetActive(false);
        }
        if (skillDes1 == null)
        {
            skillDes1 = UICreate.createLabel(activityObj, "", 580, -215, 100, 30);
            skillDes1.name = "skillDes1";
            skillDes1.pivot = UIWidget.Pivot.TopLeft;
            skillDes1.overflowMethod = UILabel.Overflow.ResizeHeight;
            skillDes1.SetDimensions(210, 20);
            skillDes1.effectStyle = UILabel.Effect.None;
            skillDes1.fontSize = 20;
            skillDes1.depth = 2;
        }
        if (bar == null)
        {
            bar = UICreate.createProgressBar(activityObj);
            bar.name = "bar";
            bar.setLocation(510, -291);
			bar.setSize(370,25);
			bar.setDepth( 2 );
            bar.styleName = "ProgressBarGreen";
        }
        if (itemCostLabel == null)
        {
            itemCostLabel = UICreate.createLabel(activityObj, "", 507, -328, 100, 30);
            itemCostLabel.name = "itemCostLabel";
            itemCostLabel.fontSize = 20;
            itemCostLabel.depth = 2;
        }
        if (moneyLabel == null)
        {
            moneyLabel = UICreate.createMoneyLabel(activityObj, 0, 696, -328);
			moneyLabel.setDepth( 2 );
        }
        if (moneyLabel2 == null)
        {
            moneyLabel2 = UICreate.createMoneyLabel(activityObj, 3, 563, -397);
			moneyLabel2.setDepth( 2 );
            moneyLabel2.gameObject.SetActive(false);
        }
        // Runs even when the label already existed, so reopening the panel always starts with the
        // gold cost hidden, matching the unchecked auto-buy box below.
        if (moneyLabel2 != null)
            moneyLabel2.gameObject.SetActive(false);
        if (autoBuyBox == null)
        {
            autoBuyBox = UICreate.createCheckBox(activityObj, LanUtil.getValue(106507), 513, -365);
            autoBuyBox.name = ("autoBuyBox");
            autoBuyBox.onStateChange = this.OnClickAutoBuy;
        }
        if(autoBuyBox != null)
        {
            // Resetting the flag here keeps it consistent with Selected = false. Otherwise a stale
            // true would suppress the shortage popup while the box shows unchecked.
            NoMoreTipsWindow.tipsDic2["WingLvlUp"] = false;
            autoBuyBox.Selected = false;
        }
        if (lvlUpBtn == null)
        {
            lvlUpBtn = UICreate.createButton(activityObj, LanUtil.getValue(106508), 844, -378, 125, 54);
            lvlUpBtn.name = ("lvlUpBtn");
            lvlUpBtn.onClick = this.OnBtnClick;
            lvlUpBtn.setDepth( 2 );
            // Allows held-down repeated clicks. OnBtnClick calls StopContinueClick whenever a
            // click does not lead straight to a level-up request, so a popup breaks the repeat.
            lvlUpBtn.isCanContinueClick = true;
        }

    }

    /// <summary>
    /// Asset-bundle load callback for the rotation effect. The instance is parented to the panel
    /// and kept hidden; removeEffect later shows it and sets its angle after the absorb effect
    /// ends. The URL is kept so dispose can release it again.
    /// </summary>
    private void loadRotationEffect(LoadParam param)
    {
        if (rotationEffect != null)
        {
            UnityEngine.GameObject.Destroy(rotationEffect);
            rotationEffect = null;
        }
        rotationEffect = UnityEngine.GameObject.Instantiate((UnityEngine.Object)param.assetbundle.Load("GUI_xianYu_rotation", typeof(GameObject))) as GameObject;
        rotationEffect.gameObject.SetActive(false);
        rotationEffect.name = ("rotationEffect");
        rotationEffect.transform.parent = this.gameObject.transform;
        rotationEffect.transform.localPosition = new Vector3(180, -180, -200);

        rotationEffect.transform.localScale = Vector3.one;
        this.effectList.Add(rotationEffect);
        this.urlList.Add(param.url);
        EffectUitl.resetShader(rotationEffect.transform);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Copies the checkbox state into tipsDic2["WingLvlUp"]. That value is what OnBtnClick checks
    /// to skip the shortage popup, so checking auto-buy also suppresses the popup. It also swaps
    /// the gold cost label and the hint label.
    /// </summary>
    private void OnClickAutoBuy(bool state)
    {
        NoMoreTipsWindow.tipsDic2["WingLvlUp"] = autoBuyBox.Selected;
        this.moneyLabel2.gameObject.SetActive(autoBuyBox.Selected);
        this.lblTips.gameObject.SetActive(!autoBuyBox.Selected);
    }
    /// <summary>
    /// Switches between the layouts and moves shared widgets such as the skill icon, skill name and
    /// right background. Both branches build the player's appearance with this wing. The activated
    /// branch uses the real wingLvl and only rebuilds the model while isFirstOpen. The unactivated
    /// branch previews WingVO.maxLvl, rebuilds every time and places the model higher.
    /// </summary>
    private void SetIsActivity(bool b)
    {
        if (b)
        {
            UsData usData1 = new UsData();
            usData1.cid = PlayerData.getInstance().data.cid;
            usData1.srcCid = PlayerData.getInstance().data.srcCid;
            usData1.category = PlayerData.getInstance().data.category;
            usData1.nickname = "";
            usData1.hp = 1;
            usData1.kind = AnKind.USER;
            usData1.fashionList = PlayerData.getInstance().data.fashionList;
            usData1.equipList = PlayerData.getInstance().data.equipList;
            usData1.wingId = this.data.wingId;
            usData1.wingLvl = this.data.wingLvl;
            usData1.talismanId = PlayerData.getInstance().data.talismanId;
            usData1.talismanGrade = PlayerData.getInstance().data.talismanGrade;
            rotationPlayer.setLocation(233, (PlayerData.getInstance().data.career == 3 ? -392 : -382), -200);
            if (isFirstOpen)
                rotationPlayer.updateModel(usData1);
            skillName.transform.localPosition = new Vector3(581, -189);
            skillBg.setLocation(524, -221);
            skillBg.setSize(74, 74);
            skillBgImage.setLocation(524, -221.5F);
            skillBgImage.setSize(78, 78);
            rightBg.transform.localPosition = new Vector3(691, -291);
            rightBg.setSize(442, 264);
        }
        else
        {
            UsData usData1 = new UsData();
            usData1.cid = PlayerData.getInstance().data.cid;
            usData1.srcCid = PlayerData.getInstance().data.srcCid;
            usData1.category = PlayerData.getInstance().data.category;
            usData1.nickname = "";
            usData1.hp = 1;
            usData1.kind = AnKind.USER;
            usData1.fashionList = PlayerData.getInstance().data.fashionList;
            usData1.equipList = PlayerData.getInstance().data.equipList;
            usData1.wingId = this.data.wingId;
            usData1.wingLvl = WingVO.maxLvl;
            usData1.talismanId = PlayerData.getInstance().data.talismanId;
            usData1.talismanGrade = PlayerData.getInstance().data.talismanGrade;
            rotationPlayer.setLocation(226, (PlayerData.getInstance().data.career == 3 ? -330 : -320), -200);
            rotationPlayer.updateModel(usData1);
            skillName.transform.localPosition = new Vector3(530, -119);
            skillBg.setLocation(575, -189);
            skillBg.setSize(84, 84);
            skillBgImage.setLocation(575, -189.5F);
            skillBgImage.setSize(88, 88);
            rightBg.transform.localPosition = new Vector3(691, -218);
            rightBg.setSize(442, 406);
        }
        // The skill icon is grey whenever the wing is not activated. For activated wings SetData
        // greys it again if the level is below the first skill level.
        skillBg.setGray(!b);
        unActivityObj.gameObject.SetActive(!b);
        activityObj.gameObject.SetActive(b);
    }

    /// <summary>
    /// Handles every button by GameObject name. Activation and level-up share one path that either
    /// sends the request at once or opens a purchase popup. The hide and equip cases only send
    /// S_ChangeWing.
    /// </summary>
    private void OnBtnClick(GameObject go)
    {
        // Recorded before any request, so a later activation animation can show the wing that was
        // equipped before this click.
        lastId=WingVO.currentWingId;
        switch (go.name)
        {
            case "activityBtn":
            case "lvlUpBtn":
                bool canNext = false;
                // Level-0 cost entry. Only the activation check on the next line reads it.
                var costKey = JsonUtil.getString(this.costItem,"0.0.0");
                // isEnough is false only when all three hold: fewer items than required, auto-buy
                // off and wingLvl 0. For example, needing 5 with 3 owned on an unactivated wing
                // gives false. Any activated wing passes this test and goes on to the
                // IsMaterialEnough check.
                bool isEnough = !(PackListUtil.getInstance().getVoInBag(costKey).counts < Convert.ToInt32(JsonUtil.getInt(this.costItem, "0.0.1")) //材料是否充足
                    && !autoBuyBox.Selected && data.wingLvl == 0);
                if (isEnough == false)
                {
                    bool boo = false;
                    // If the "WingLvlUp" flag is true (auto-buy checked or a stored choice), no
                    // popup opens and nothing is sent. canNext stays false, so continuous clicking
                    // stops.
                    if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("WingLvlUp", out boo) && boo == true))
                    {
                        isClickNoMore = true;
                        ToolVO vo = MoreUtil.PackVo(costKey);
                        var haveItem=PackListUtil.getInstance().getVoInBag(costKey).counts;
                        // Shortfall for activation. With 5 required and 3 owned, counts1 is 2 and
                        // the price is 2 * goldPrice.
                        int counts1 = Convert.ToInt32(JsonUtil.getInt(this.costItem, "0.0.1")) -haveItem ;
                        int gold = counts1 * vo.goldPrice;
                        NoMoreTipsWindow.boxShow = false;
                        string message = string.Format(LanUtil.getValue("100525"), gold, MoneyConfig.MONEY_TYPE_ARR[3], counts1, FontConfig.makeColorStr(vo.name, ToolUtil.QuasInt[vo.color]));

                        // Confirming the popup calls sendLvlUpNotic. isClickNoMore was set above,
                        // so that request carries autoBuy=1.
                        NoMoreTipsWindow.showPopup("WingLvlUp", message, new NoMoreTipsWindow.OKCallback(sendLvlUpNotic), null, null, vo.name + LanUtil.getValue(21));
                    }
                }
                else if (!IsMaterialEnough && !autoBuyBox.Selected && data.wingLvl != 0)
                {
                    bool boo = false;
                    if (!(NoMoreTipsWindow.tipsDic2.TryGetValue("WingLvlUp", out boo) && boo == true))
                    {
                        isClickNoMore = true;
                        // itemCount and itemVo were prepared by the last SetData. In this branch
                        // materials are short, so itemCount is the number of missing items.
                        int gold = itemCount * itemVo.goldPrice;
                        NoMoreTipsWindow.boxShow = false;
                        string message = string.Format(LanUtil.getValue("100525"), gold, MoneyConfig.MONEY_TYPE_ARR[3], itemCount, FontConfig.makeColorStr(itemName, ToolUtil.QuasInt[itemVo.color]));
                        NoMoreTipsWindow.showPopup("WingLvlUp", message, new NoMoreTipsWindow.OKCallback(sendLvlUpNotic), null, null, itemName + LanUtil.getValue(21));
                    }
                }
                else
                {
                    isClickNoMore = false;
                    sendLvlUpNotic();
                    canNext = true;
                }
                // Any path that did not send a request stops the held-click repeat.
                if (canNext == false)
                    lvlUpBtn.StopContinueClick();
                break;
            case "hideBtn":
                // Level 0 is sent as the wing id, which SetData and rChangeWing treat as no wing
                // equipped (WingVO.currentWingId == 0).
                AppFacade.getInstance().SendNotification("S_ChangeWing", 0);
                break;
            case "equipBtn":
                AppFacade.getInstance().SendNotification("S_ChangeWing", this.data.wingId);
                break;
        }
    }



    /// <summary>
    /// Requests a level-up or activation of the shown wing at its current level. autoBuy is 1 if
    /// the checkbox is selected or if the request comes from a confirmed shortage popup.
    /// </summary>
    private void sendLvlUpNotic()
    {
        Hashtable table = new Hashtable();
        table["id"] = this.data.wingId;
        table["autoBuy"] = Convert.ToInt32(this.autoBuyBox.Selected || this.isClickNoMore);
        table["wingLevel"] = this.data.wingLvl;
        AppFacade.getInstance().SendNotification("S_LvlUpWing", table);
    }
    

    /// <summary>
    /// If the widgets are not built yet (lvlUpBtn is null), it only requests S_GetWingInfo.
    /// Otherwise it re-shows the cost widgets, switches the layout, and then fills either the
    /// preview or the levelling view from config. The activated path also compares WingVO.lastLvl
    /// with the new level to start effects.
    /// </summary>
    public virtual void SetData(WingInfo info)
    {
        
        this.data = info;
        if (lvlUpBtn == null)
        {
            AppFacade.getInstance().SendNotification("S_GetWingInfo");
        }
        else
        {
            autoBuyBox.gameObject.SetActive(true);
            moneyLabel.gameObject.SetActive(true);
            moneyLabel2.gameObject.SetActive(autoBuyBox.Selected);
            SetIsActivity(data.wingLvl == 0 ? false : true);
            configData = (JsonUtil.getMiniObject(WingConfig.getConfig(), data.wingId.ToString())) as Dictionary<string, object>;
            activeSkill = (JsonUtil.getMiniObject(configData, "active_skill")) as List<object>;
            string skillId = JsonUtil.getString(activeSkill, "0");
            string skillNameStr = JsonUtil.getString(SkillConfig.getConfig(), skillId + ".name");
            int count = activeSkill.Count;
            // Picks the skill line from the unlock levels in activeSkill. With [id,10,20,30]:
            // level 5 gives text 106509 with 10, level 15 gives 106510 with 20, level 10 gives
            // 106510 with 20, and level 30 gives 106511. If no branch matches, or the list has
            // only the id, the previous text stays.
            for(int i = 1; i < count; i++)
            {
               
                if (data.wingLvl < Convert.ToInt32(activeSkill[1]))
                {
                    skillName.text = string.Format(LanUtil.getValue(106509), activeSkill[i], skillNameStr);
                    break;
                } else if (data.wingLvl < Convert.ToInt32(activeSkill[i]))
                {
                    string level = activeSkill[i].ToString();
                    skillName.text = string.Format(LanUtil.getValue(106510), level, skillNameStr);
                    break;
                } else if (data.wingLvl == Convert.ToInt32(activeSkill[i]) && i + 1 < count)
                {
                    string level = activeSkill[i + 1].ToString();
                    skillName.text = string.Format(LanUtil.getValue(106510), level, skillNameStr);
                    break;
                } else if (data.wingLvl == Convert.ToInt32(activeSkill[count - 1]))
                {
                    skillName.text = string.Format(LanUtil.getValue(106511), skillNameStr);
                    break;
                }
            }
            string name = JsonUtil.getString(configData, "name");
            string pro0 = IntensifyUtil.switchProStringToName(JsonUtil.getString(configData["property"],"0"));
            string pro1 = IntensifyUtil.switchProStringToName(JsonUtil.getString(configData["property"], "1"));
            costItem = (JsonUtil.getMiniObject(configData, "cost_item")) as List<object>;
            


            skillBg.Url = UrlManager.ModuleAtlasPath("skill", skillId, "uiatlas");
            
            // Preview view. It shows the two property names, the skill description and the
            // activation requirements.
            if (data.wingLvl == 0)
            {
                currentLabel.text = string.Format(LanUtil.getValue(106512), name, name);
                tipsLabel.text = string.Format(LanUtil.getValue(106502), pro0, pro1);
                skillDes.text = JsonUtil.getString(configData, "skillDes");
                describeLabel.text = "";
                describeLabel.text += LanUtil.getValue(106513);
                string itemKey = JsonUtil.getString(this.costItem,"0.0.0");
                int counts = PackListUtil.getInstance().getVoInBag(itemKey).counts;
                // If the config names another wing that must reach a level first, there are two
                // numbered requirements: that wing and level, then the materials. Otherwise the
                // materials are the only item.
                if ((JsonUtil.getMiniObject(configData, "active_wing_level") as List<object>).Count > 0)
                {
                    string activeId = JsonUtil.getString(configData, "active_wing_level.0");
                    string activeName = JsonUtil.getString(WingConfig.getConfig(), activeId + ".name");
                    describeLabel.text += "\n1." + LanUtil.StringProfile(string.Format(LanUtil.getValue(106514), activeName, JsonUtil.getString(configData, "active_wing_level.1")));
                    describeLabel.text += "\n2." + LanUtil.getValue(106515) + LanUtil.StringProfile(ToolUtil.makeMaterialString(itemKey,  Convert.ToInt32(JsonUtil.getInt(this.costItem, "0.0.1")), describeLabel));
                }
                else
                {
                    describeLabel.text +=  "\n1. " + LanUtil.getValue(106515) + LanUtil.StringProfile(ToolUtil.makeMaterialString(itemKey,  Convert.ToInt32(JsonUtil.getInt(this.costItem, "0.0.1")), describeLabel));
                }
            }
            else
            {
                List<object> items = (JsonUtil.getMiniObject(configData, "wingItem")) as List<object>;
                jieList = (JsonUtil.getMiniObject(configData, "level")) as List<object>;
                int wingLength = WingVO.wingInfoList.Count;
                ToolVO vo;
                // Config items fill the slots by index, and each shows a count of 0. The
                // re-applied gray state is refreshed by SetGray and the stage branch below.
                for (int i = 0; i < items.Count; i++)
                {
                    vo = MoreUtil.getVoById(items[i].ToString());
                    vo.counts = 0;
                    imageArr[i].Value = vo;
                    imageArr[i].setToGray(imageArr[i].isGray);
                }
                List<object> conditionList = (JsonUtil.getMiniObject(configData, "lvlCondiction")) as List<object>;

                title.text = name + " " + string.Format(LanUtil.getValue(102800), data.wingLvl.ToString());
                // Example with jieList [1,10,20] and maxLvl 30: level 5 fills progress1 to 0.5,
                // level 15 fills progress2 to (15-10)/10 = 0.5, and level 25 fills progress3 to
                // (25-20)/(30-20) = 0.5. Sprites for earlier stages are only made visible; their
                // fill is not reassigned in those branches.
                if (data.wingLvl <= Convert.ToInt32(jieList[1]))
                {
                    progress1.gameObject.SetActive(true);
                    progress2.gameObject.SetActive(false);
                    progress3.gameObject.SetActive(false);
                    progress1.fillAmount = (float)data.wingLvl / Convert.ToInt32(jieList[1]);
                } 
                else if (data.wingLvl > Convert.ToInt32(jieList[1]) && data.wingLvl <= Convert.ToInt32(jieList[2]))
                {
                    progress1.gameObject.SetActive(true);
                    progress2.gameObject.SetActive(true);
                    progress3.gameObject.SetActive(false);
                    int count1 = data.wingLvl -Convert.ToInt32(jieList[1]);
                    int count2 = Convert.ToInt32(jieList[2]) - Convert.ToInt32(jieList[1]);
                    progress2.fillAmount = (float)count1 / count2;
                }
                else if (data.wingLvl > Convert.ToInt32(jieList[2]))
                {
                    progress1.gameObject.SetActive(true);
                    progress2.gameObject.SetActive(true);
                    progress3.gameObject.SetActive(true);
                    int count1 = data.wingLvl - Convert.ToInt32(jieList[2]);
                    int count2 = WingVO.maxLvl - Convert.ToInt32(jieList[2]);
                    progress3.fillAmount = (float)count1 / count2;
                }
               
                // Row wingLvl-1 of lvlCondiction holds the current stats, so level 1 reads row 0.
                // Row wingLvl holds the next level's stats if it exists; otherwise text 106516 is
                // shown.
                currentProLabel.text = pro0 + "：" + JsonUtil.getString(conditionList[data.wingLvl - 1], "pro.0") + "\n" + pro1 + "："
                        + JsonUtil.getString(conditionList[data.wingLvl - 1], "pro.1");
                if (data.wingLvl < conditionList.Count)
                {
                    Dictionary<string, object> dic = (JsonUtil.getMiniObject(conditionList, data.wingLvl.ToString())) as Dictionary<string, object>;
                    nextProLabel.text =  JsonUtil.getString(dic, "pro.0") + "\n" + JsonUtil.getString(dic, "pro.1");
                }
                else
                    nextProLabel.text = LanUtil.getValue(106516);

                skillDes1.text = JsonUtil.getString(conditionList[data.wingLvl - 1], "content");
                int process = JsonUtil.getInt(conditionList[data.wingLvl - 1], "process");
                // A cost entry exists for the current level only while another level-up is
                // possible. Without one, the cost widgets are hidden, the button is disabled and
                // the bar is shown full.
                bool icn = (data.wingLvl < this.costItem.Count);
                if (icn)
                {
                    string itemKey = JsonUtil.getString(costItem, (data.wingLvl) + ".0.0");
                    itemVo = MoreUtil.PackVo(itemKey);
                    itemName = itemVo.name;
                    itemCount = JsonUtil.getInt(costItem, (data.wingLvl) + ".0.1");
                    int needItem = JsonUtil.getInt(costItem, (data.wingLvl) + ".1.0");
                    int needmoney = JsonUtil.getInt(costItem, (data.wingLvl) + ".1.1");
                    itemCostLabel.text = LanUtil.getValue(106515) + ToolUtil.makeMaterialString(itemKey,itemCount, itemCostLabel);
                    this.moneyLabel.setText(MoneyConfig.makeMoneyString(needmoney, 4, true));
                    IsMaterialEnough = ToolUtil.isMaterialEnough(itemKey,itemCount);
                    // Stores the absolute difference from the bag count. With 5 needed and 3 owned
                    // it becomes 2, the amount to buy. When enough is owned, buyCount below uses 0
                    // instead.
                    itemCount = itemCount - PackListUtil.getInstance().getVoInBag(itemKey).counts;
                    itemCount = Mathf.Abs(itemCount);
                    int pocket = PlayerData.getInstance().data.moneyData.bind_coppper +
                        PlayerData.getInstance().data.moneyData.copper;
                    // Missing copper is converted to gold at 1000 per gold, rounded up. For
                    // example, 2500 needed with 500 owned gives ceil(2000/1000) = 2 gold.
                    int gold = needmoney > pocket ? Mathf.CeilToInt((needmoney - pocket) / 1000f) : 0;
                    var buyCount = IsMaterialEnough ? 0 : itemCount;
                    // Gold shown for auto-buy: items to buy times their gold price plus the copper
                    // shortfall in gold, wrapped in NGUI colour tags.
                    this.moneyLabel2.setText("[00ff00]" + MoneyConfig.makeMoneyString(buyCount * itemVo.goldPrice + gold, 3, false) + "[-]");
                    bar.setValue(data.wingProcess);
                    bar.setText(data.wingProcess + "/" + process);
                    bar.setMax(process);
                }
                else
                {
                    moneyLabel2.gameObject.SetActive(false);
                    itemCostLabel.text = LanUtil.getValue(106517);
                    autoBuyBox.gameObject.SetActive(false);
                    moneyLabel.gameObject.SetActive(false);
                    lvlUpBtn.enable = false;
                    bar.setValue(process);
                    bar.setText(process + "/" + process);
                    bar.setMax(process);
                }

                // The button offers unequip when this wing is the equipped one and equip
                // otherwise. The renamed GameObject is what OnBtnClick switches on.
                if (WingVO.currentWingId == data.wingId)
                {
                    hideBtn.name = "hideBtn";
                    hideBtn.setText(LanUtil.getValue(106505));
                }
                else if (WingVO.currentWingId == 0 || WingVO.currentWingId != data.wingId)
                {
                    hideBtn.name = "equipBtn";
                    hideBtn.setText(LanUtil.getValue(106504));
                }

                // The check mark follows WingVO.wingSkillId when one is set. Otherwise, for the
                // player's own wing, it shows once the level reaches the first skill level.
                if (WingVO.wingSkillId != 0)
                    this.gouSprite.gameObject.SetActive(skillId == WingVO.wingSkillId.ToString());
                else if (WingVO.wingSkillId == 0 && data.wingId == PlayerData.getInstance().data.wingId)
                    this.gouSprite.gameObject.SetActive(data.wingLvl >= Convert.ToInt32(activeSkill[1]));

                // Delayed so the first-open slot greying in SetGray runs 0.25 s after the data is
                // applied.
                this.Invoke("SetGray", 0.25f);
                // Plays the activation animation only when the level moves by exactly one onto
                // jieList[0]. For example, with jieList[0] = 1, lastLvl 0 and new level 1 trigger
                // it.
                if (WingVO.lastLvl == Convert.ToInt32(jieList[0]) - 1 && data.wingLvl == Convert.ToInt32(jieList[0]))
                {
                    WingVO.lastLvl = data.wingLvl;
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("wingAnimationGRP", "effects/newbie"), loadEffectComplete);
                }
                 
                // A single-step rise onto stage threshold 1 or 2. It regreys the slots, records
                // the level, rebuilds the preview model with IsUI and loads the absorb effect.
                if (IsWingLvlUp())
                {
                    int length = jieList.Count;
                    for (int i = 0; i < length; i++)
                    {
                        imageArr[i].setToGray(data.wingLvl < Convert.ToInt32(jieList[i]));
                    }
                    
                    WingVO.lastLvl = data.wingLvl;
                    UsData usData1 = new UsData();
                    usData1.cid = PlayerData.getInstance().data.cid;
                    usData1.srcCid = PlayerData.getInstance().data.srcCid;
                    usData1.category = PlayerData.getInstance().data.category;
                    usData1.nickname = "";
                    usData1.hp = 1;
                    usData1.kind = AnKind.USER;
                    usData1.fashionList = PlayerData.getInstance().data.fashionList;
                    usData1.equipList = PlayerData.getInstance().data.equipList;
                    usData1.wingId = this.data.wingId;
                    usData1.wingLvl = this.data.wingLvl;
                    usData1.talismanId = PlayerData.getInstance().data.talismanId;
                    usData1.talismanGrade = PlayerData.getInstance().data.talismanGrade;
                    usData1.IsUI = true;
                    rotationPlayer.updateModel(usData1);


                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xianYu_xiShou", "effects/wingEffect"), loadEffectComplete);
                }

                // Runs after the blocks above, which may already have set WingVO.lastLvl to the
                // current level. In that case this test sees no single-step rise and loads no
                // skill effect.
                if (IsSkillLvlUp())
                {
                    WingVO.lastLvl = data.wingLvl;
                    LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xianYu_skill", "effects/wingEffect"), loadEffectComplete);
                }
                skillBg.setGray(data.wingLvl < Convert.ToInt32(activeSkill[1]) );
            }
        }
    }

    /// <summary>
    /// Greys each slot whose threshold is above the level. With jieList [1,10,20] at level 15,
    /// slots 0 and 1 are coloured and slot 2 is grey. It only acts while isFirstOpen and clears
    /// that flag afterwards.
    /// </summary>
    private void SetGray()
    {
        if (isFirstOpen)
        {
            int length = jieList.Count;
            for (int i = 0; i < length; i++)
            {
                imageArr[i].setToGray(data.wingLvl < Convert.ToInt32(jieList[i]));
            }
        }
        isFirstOpen = false;
    }

    /// <summary>
    /// Shared load callback; the effect kind is chosen by a name inside the URL. Each branch
    /// replaces any previous instance, records the instance and URL for dispose, releases the
    /// loader's copy and schedules removeEffect. The activation animation waits 200 timer units and
    /// the others wait 50.
    /// </summary>
    private void loadEffectComplete(LoadParam param)
    {
        if (param.url.IndexOf("wingAnimationGRP") > 0)
        {
            if (activeEffect != null)
            {
                UnityEngine.GameObject.Destroy(activeEffect);
                activeEffect = null;
            }
            //设置UI主场景的摄像机位置
            uiAnchor = DataUtils.getUIRootCamera.transform.Find("Anchor");
            // Moves the UI anchor out of view, and the animation is placed at x 5000 in world
            // space with no parent, so it plays clear of the normal UI.
            uiAnchor.localPosition=new Vector3(5000, 0, 0);
            activeEffect = UnityEngine.GameObject.Instantiate((UnityEngine.Object)param.assetbundle.Load("wingAnimationGRP", typeof(GameObject))) as GameObject;
            activeEffect.name = ("activeEffect");
            activeEffect.transform.parent = null;
            activeEffect.transform.localPosition = new Vector3(5000, 0, -8000);
            activeEffect.transform.localScale = Vector3.one;
            var cameraTransform = activeEffect.transform.Find("cameraGRP/Main Camera");
            // Removes the AudioListener from the camera inside the animation, so the scene does
            // not end up with two listeners.
            UnityEngine.Object.Destroy(cameraTransform.GetComponent<AudioListener>());
            EffectUitl.resetShader(activeEffect.transform);

            FrameTimerManager.getInstance().add(200, 0, removeEffect);

            UsData usData2 = new UsData();
            usData2.cid = PlayerData.getInstance().data.cid;
            usData2.srcCid = PlayerData.getInstance().data.srcCid;
            usData2.category = PlayerData.getInstance().data.category;
            usData2.career = PlayerData.getInstance().data.career;
            usData2.nickname = "";
            usData2.hp = 1;
            usData2.kind = AnKind.USER;
            usData2.fashionList = PlayerData.getInstance().data.fashionList;
            usData2.equipList = PlayerData.getInstance().data.equipList;
            usData2.wingId = this.lastId;
            usData2.wingLvl = WingVO.maxLvl;
            usData2.IsUI=true;
            playerModel = new ModelPlayer();
            // A temporary full model with the previously equipped wing (lastId) at maximum level.
            // UpdateModel swaps it to this wing 3.5 s later, and removeEffect or dispose destroys
            // it.
            playerModel.init(DataUtils.getUIRootGo, new Vector3(0, -150, -200), new Vector3(0, 170, 0), usData2, null, 1.5f);
            this.Invoke("UpdateModel", 3.5f);

            effectList.Add(activeEffect);
            urlList.Add(param.url);
            LoadManager.getInstance().removeResource(param.url);
        }
        else if (param.url.IndexOf("GUI_xianYu_xiShou") > 0)
        {
            if (xiShouEffect != null)
            {
                UnityEngine.GameObject.Destroy(xiShouEffect);
                xiShouEffect = null;
            }
            xiShouEffect = UnityEngine.GameObject.Instantiate((UnityEngine.Object)param.assetbundle.Load("GUI_xianYu_xiShou", typeof(GameObject))) as GameObject;
            xiShouEffect.name = ("xiShouEffect");
            xiShouEffect.transform.parent = this.gameObject.transform;
            // The absorb effect appears over the slot of the stage just reached: jieList[1] uses
            // slot 0, jieList[2] uses slot 1, and any other level uses slot 2.
            if (data.wingLvl == Convert.ToInt32(jieList[1]))
                xiShouEffect.transform.localPosition = new Vector3(itemPos[0, 0], itemPos[0, 1], -10);
            else if (data.wingLvl == Convert.ToInt32(jieList[2]))
                xiShouEffect.transform.localPosition = new Vector3(itemPos[1, 0], itemPos[1, 1], -10);
            else
                xiShouEffect.transform.localPosition = new Vector3(itemPos[2, 0], itemPos[2, 1], -10);

            xiShouEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(xiShouEffect.transform);
            this.effectList.Add(xiShouEffect);
            this.urlList.Add(param.url);
            LoadManager.getInstance().removeResource(param.url);
            FrameTimerManager.getInstance().add(50, 0, removeEffect);

        }
        else if (param.url.IndexOf("GUI_xianYu_wing") > 0)
        {
            if (wingEffect != null)
            {
                UnityEngine.GameObject.Destroy(wingEffect);
                wingEffect = null;
            }
            wingEffect = UnityEngine.GameObject.Instantiate((UnityEngine.Object)param.assetbundle.Load("GUI_xianYu_wing", typeof(GameObject))) as GameObject;
            wingEffect.name = ("wingEffect");
            wingEffect.transform.parent = this.gameObject.transform;
            wingEffect.transform.localPosition = new Vector3(237, -156, -200);
            wingEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(wingEffect.transform);
            this.effectList.Add(wingEffect);
            this.urlList.Add(param.url);
            LoadManager.getInstance().removeResource(param.url);
            FrameTimerManager.getInstance().add(50, 0, removeEffect);
        }
        else if (param.url.IndexOf("GUI_xianYu_skill") > 0)
        {
            if (skillLvlUpEffect != null)
            {
                UnityEngine.GameObject.Destroy(skillLvlUpEffect);
                skillLvlUpEffect = null;
            }
            skillLvlUpEffect = UnityEngine.GameObject.Instantiate((UnityEngine.Object)param.assetbundle.Load("GUI_xianYu_skill", typeof(GameObject))) as GameObject;
            skillLvlUpEffect.name = ("skillLvlUpEffect");
            skillLvlUpEffect.transform.parent = this.gameObject.transform;


            skillLvlUpEffect.transform.localPosition = new Vector3(524, -221, -10);
            skillLvlUpEffect.transform.localScale = Vector3.one;
            EffectUitl.resetShader(skillLvlUpEffect.transform);
            this.effectList.Add(skillLvlUpEffect);
            this.urlList.Add(param.url);
            LoadManager.getInstance().removeResource(param.url);
            FrameTimerManager.getInstance().add(50, 0, removeEffect);
        }
    }

    /// <summary>
    /// Invoked 3.5 s after the activation animation starts. It redraws the temporary model with the
    /// shown wing at WingVO.maxLvl. dispose cancels it.
    /// </summary>
    private void UpdateModel()
    {
        UsData usData2 = new UsData();
        usData2.cid = PlayerData.getInstance().data.cid;
        usData2.srcCid = PlayerData.getInstance().data.srcCid;
        usData2.category = PlayerData.getInstance().data.category;
        usData2.career = PlayerData.getInstance().data.career;
        usData2.nickname = "";
        usData2.hp = 1;
        usData2.kind = AnKind.USER;
        usData2.fashionList = PlayerData.getInstance().data.fashionList;
        usData2.equipList = PlayerData.getInstance().data.equipList;
        usData2.wingId = this.data.wingId;
        usData2.wingLvl = WingVO.maxLvl;
        usData2.IsUI = true;
        playerModel.updateBody(usData2);
    }

    /// <summary>
    /// Timer callback that clears every live one-shot effect and the temporary model, then
    /// unregisters itself. When the absorb effect ends, the rotation effect is shown at an angle
    /// per stage: 0° for jieList[1], 240° for jieList[2] and 120° otherwise.
    /// </summary>
    private void removeEffect()
    {

        if (activeEffect != null)
        {
            UnityEngine.GameObject.Destroy(activeEffect);
            activeEffect = null;
        }
        if(playerModel!=null)
        {
            UnityEngine.GameObject.Destroy(playerModel.Avatar);
            playerModel = null;
        }

        if (xiShouEffect != null)
        {
            UnityEngine.GameObject.Destroy(xiShouEffect);
            xiShouEffect = null;
            if (rotationEffect != null)
            {
                rotationEffect.transform.localPosition = new Vector3(238, -215, -200);
                rotationEffect.gameObject.SetActive(true);
                if (data.wingLvl == Convert.ToInt32(jieList[1]))
                    rotationEffect.transform.localEulerAngles = new Vector3(0, 0, 0);
                else if (data.wingLvl == Convert.ToInt32(jieList[2]))
                    rotationEffect.transform.localEulerAngles = new Vector3(0, 0,240);
                else
                    rotationEffect.transform.localEulerAngles = new Vector3(0, 0, 120);
            }
        }

        if (getWingEffect != null)
        {

            UnityEngine.GameObject.Destroy(getWingEffect);
            getWingEffect = null;
            // Destroying getWingEffect starts the load of the wing effect, which comes back
            // through loadEffectComplete and schedules this method again.
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_xianYu_wing", "effects/wingEffect"), loadEffectComplete);
        }
        if (wingEffect != null)
        {
            UnityEngine.GameObject.Destroy(wingEffect);
            wingEffect = null;
        }

        //设置UI主场景的摄像机位置
        if (uiAnchor!=null)
            uiAnchor.localPosition = Vector3.zero;

        if (skillLvlUpEffect != null)
        {
            UnityEngine.GameObject.Destroy(skillLvlUpEffect);
            skillLvlUpEffect = null;
        }
        FrameTimerManager.getInstance().remove(removeEffect);
    }

    /// <summary>
    /// Called after an equip change. For activated wings it refreshes the equip or unequip button
    /// and the check mark. The rotating model then takes the player's real equipped wing and level,
    /// not this panel's wing.
    /// </summary>
    public virtual void rChangeWing()
    {
        if (data.wingLvl != 0)
        {
            if (WingVO.currentWingId == data.wingId)
            {
                hideBtn.name = "hideBtn";
                hideBtn.setText(LanUtil.getValue(106505));
                gouSprite.gameObject.SetActive(data.wingLvl >= Convert.ToInt32(activeSkill[1]));
            }
            else if (WingVO.currentWingId == 0 || WingVO.currentWingId != data.wingId)
            {
                hideBtn.name = "equipBtn";
                hideBtn.setText(LanUtil.getValue(106504));
            }
        }
        if (rotationPlayer != null)
        {
            UsData usData1 = new UsData();
            usData1.cid = PlayerData.getInstance().data.cid;
            usData1.srcCid = PlayerData.getInstance().data.srcCid;
            usData1.category = PlayerData.getInstance().data.category;
            usData1.nickname = "";
            usData1.hp = 1;
            usData1.kind = AnKind.USER;
            usData1.fashionList = PlayerData.getInstance().data.fashionList;
            usData1.equipList = PlayerData.getInstance().data.equipList;
            usData1.wingId = PlayerData.getInstance().data.wingId;
            usData1.wingLvl = PlayerData.getInstance().data.wingLvl;
            usData1.talismanId = PlayerData.getInstance().data.talismanId;
            usData1.talismanGrade = PlayerData.getInstance().data.talismanGrade;
            rotationPlayer.updateModel(usData1);
        }
    }

    public virtual void init()
    {

    }



    /// <summary>
    /// Releases everything the panel created or loaded. This covers widgets, the slot objects,
    /// every recorded resource URL and effect, the rotating model, pending timer and invoke
    /// callbacks, and the temporary model. It also puts the UI anchor back and releases the two
    /// atlas resources.
    /// </summary>
    public virtual void dispose()
    {
        if (skillBg != null)
        {
            skillBg.Clean();
            skillBg = null;
        }
        if (skillBgImage != null)
        {
            skillBgImage.Clean();
            skillBgImage = null;
        }
        if (progress1 != null)
        {
            progress1.Clean();
            progress1 = null;
        }
        if (progress2 != null)
        {
            progress2.Clean();
            progress2 = null;
        }
        if (progress3 != null)
        {
            progress3.Clean();
            progress3 = null;
        }

        if (itemImage != null)
        {
            itemImage.Clean();
            itemImage = null;
        }
        if ( imageArr!=null && imageArr.Count > 0)
        {
            
            var length = imageArr.Count;
            for (int i = 0; i < length; i++)
            {
                var digital = imageArr[i];
                digital.Clean();
                UnityEngine.GameObject.Destroy(digital.gameObject);
            }
            imageArr.Clear();
            imageArr = null;
        }
        if(urlList!=null && urlList.Count > 0)
        {
            var length = urlList.Count;
            for (int i = 0; i < length; i++)
            {
                LoadManager.getInstance().removeResource(urlList[i]);
            }
            urlList.Clear();
            urlList = null;
        }
        if (effectList != null && effectList.Count > 0)
        {
            
            var length = effectList.Count;
            for (int i = 0; i < length; i++)
            {
                // Entries may already be destroyed by Unity, so null entries are skipped.
                if (effectList[i] == null)
                    continue;
                UnityEngine.GameObject.Destroy(effectList[i].gameObject);
                effectList[i] = null;
            }
            
                effectList.Clear();
            effectList = null;
        }
        if (rotationPlayer != null)
        {
            rotationPlayer.destroy();
            rotationPlayer = null;
        }
        FrameTimerManager.getInstance().remove(removeEffect);
        this.CancelInvoke("UpdateModel");
        if (playerModel != null)
        {
            UnityEngine.GameObject.Destroy(playerModel.Avatar);
            playerModel = null;
        }
        if (uiAnchor != null)
            uiAnchor.localPosition = Vector3.zero;

        LoadManager.getInstance().removeResource(UrlManager.ModelPath("wing", "uiatlas"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("daoju6", "uiatlas"));
    }

    /// <summary>
    /// Always reports as created, and both title methods return empty strings.
    /// </summary>
    public virtual bool isCreated()
    {
        return true;
    }
    public virtual String getTitle()
    {
        return "";
    }
    public virtual string getEnglishTitle()
    {
        return "";
    }

    /// <summary>
    /// True only for a single-step rise onto one of the skill levels. With activeSkill [id,10,20],
    /// lastLvl 19 and level 20 give true, while lastLvl 18 and level 20 give false.
    /// </summary>
    private bool IsSkillLvlUp()
    {
        int length = activeSkill.Count;
        for (int i = 1; i < length; i++)
        {
            if (WingVO.lastLvl == Convert.ToInt32(activeSkill[i]) - 1 && data.wingLvl == Convert.ToInt32(activeSkill[i]))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The same single-step rule applied to the stage thresholds jieList[1] and jieList[2]. A jump
    /// over several levels does not count.
    /// </summary>
    private bool IsWingLvlUp()
    {
        if (
            (WingVO.lastLvl == Convert.ToInt32(jieList[1]) - 1 && data.wingLvl == Convert.ToInt32(jieList[1])) ||
                (WingVO.lastLvl == Convert.ToInt32(jieList[2]) - 1 && data.wingLvl == Convert.ToInt32(jieList[2])))
        {
            return true;
        }
        return false;
    }
}
