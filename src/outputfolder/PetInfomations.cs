/*
 * Builds and runs a pet detail tab. Start creates the widgets, then setData fills them from a
 * PetDetailInfoVO and loads the pet's 3D model through LoadManager; the model's effects load once
 * the model is in place. init, createUI and setData share isHaveCreated, isWaiting and
 * thispetinfo, so a request or data that arrives before the widgets exist is replayed at the end
 * of createUI. Button handlers check the input, then send AppFacade notifications instead of
 * changing pet state themselves. dispose destroys the model, cleans the atlas backgrounds and
 * removes the resources keyed by the model name and by each collected skill id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// Implements ITabbed through isCreated, getTitle and getEnglishTitle at the end of the class.
/// </summary>
public class PetInfomations : MonoBehaviour, ITabbed
{
    /// <summary>
    /// Instance of the loaded model, parented under this GameObject. loadMountsComplete replaces
    /// it, and resetData and dispose destroy it.
    /// </summary>
    public GameObject petModel = null;

    /// <summary>
    /// Model id read by setData from petData. It builds the resource URL, names the asset inside
    /// the bundle and prefixes the config keys for angle, position, scale and effect points.
    /// </summary>
    public string petModelName;

    /// <summary>
    /// Each star list holds the eight sprites of one row, filled by the 24-sprite loop in createUI.
    /// </summary>
    private List<UISprite> skyStarList;

    private List<UISprite> landStarList;

    private List<UISprite> lifeStarList;

    private TextInput nameInput;

    private UILabel skySoulText;

    private UILabel landSoulText;

    private UILabel lifeSoulText;

    private UILabel aptitudeLab;

    private UILabel growUpLab;

    private UILabel lvlLab;

    private UILabel gongjiLab;

    private UILabel mingzhongLab;

    private UILabel baojiLab;

    private UILabel gongjiGrowAdd;

    private UILabel mingzhongGrowAdd;

    private UILabel baojiGrowAdd;

    private UILabel gongjiSoulAdd;

    private UILabel mingzhongSoulAdd;

    private UILabel baojiSoulAdd;

    private Button changeNameBtn;

    private Button freelifeBtn;

    private Button restOrfightBtn;

    /// <summary>
    /// Last data given to setData. createUI re-applies it when the data arrived before the widgets
    /// were built.
    /// </summary>
    private PetDetailInfoVO thispetinfo;

    private GameObject content;

    private GameObject imgConteng;

    private Dictionary<string, object> growUpData;

    private Dictionary<string, object> petSoulData;

    /// <summary>
    /// Pet config looked up by "&lt;petTypeID&gt;.modelID" and by "&lt;modelName&gt;.&lt;field&gt;"
    /// keys such as angleX, posY or scaleZ.
    /// </summary>
    private Dictionary<string, object> petData;

    private DragList petsskilldraglist;

    /// <summary>
    /// Set by setData and cleared by init. While it is false, the rest/fight button ignores clicks.
    /// </summary>
    private bool isSetDataYet = false;

    /// <summary>
    /// Set by the constructor and cleared in dispose. The effect load callback checks it to skip
    /// work after the tab is gone.
    /// </summary>
    public static PetInfomations instance;

    public PetInfomations()
    {

        instance = this;

    }

    /// <summary>
    /// Shows or hides the loaded model, and does nothing while no model exists.
    /// </summary>
    public void SetPetEnable(bool isShow)
    {
        if (petModel != null)
            petModel.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// Becomes true once createUI has built the widgets. init and resetData check it before
    /// touching any widget.
    /// </summary>
    private bool isHaveCreated;

    /// <summary>
    /// Set when init runs before createUI, so that createUI sends the deferred "sGetPetInfo"
    /// request.
    /// </summary>
    private bool isWaiting;

    /// <summary>
    /// Holds the six row background sprites made in createUI. dispose clears it.
    /// </summary>
    private List<UISprite> textbgs = new List<UISprite>();

    private UISprite bgs;

    private UIAtlasSimpleBg bgs1;

    private UISprite bgs2;

    private UIAtlasSimpleBg bgMask;

    private groupSprite bgs3;

    private UISprite line1;

    private UILabel labelPro;

    /// <summary>
    /// Skill ids gathered by setData without duplicates, so dispose can remove one effect resource
    /// per id. The field is static, so it is shared by every instance, and Start recreates it.
    /// </summary>
    private static List<int> skillList;

    /// <summary>
    /// The six effect fields are only reset to null here, in loadMountsComplete and in dispose.
    /// </summary>
    private GameObject effectGo1;

    private GameObject effectGo2;

    private GameObject effectGo3;

    private GameObject effectGo4;

    private GameObject effectGo5;

    private GameObject effectGo6;

    /// <summary>
    /// Model name before the current setData call. setData compares it with the new name to decide
    /// whether to reload.
    /// </summary>
    private string oldModelName;

    /// <summary>
    /// The containers and config dictionaries must exist before createUI, because createUI may call
    /// setData with pending data.
    /// </summary>
    private void Start()
    {
        gameObject.name = "PetInfomations";
        transform.localScale = Vector3.one;

        // content holds the interactive widgets, raised by 10.6 units. imgConteng holds the
        // backgrounds and fixed titles at z 0.1.
        content = UICreate.createGameObject(gameObject, 0, 0, 0f);
        content.transform.localPosition = new Vector3(0, 10.6f, 0);

        // dispose iterates this list, so dispose depends on Start having run first.
        skillList = new List<int>();

        imgConteng = UICreate.createGameObject(gameObject, 0, 0, 0f);
        imgConteng.transform.localPosition = new Vector3(0, 0, 0.1f);
        growUpData = MountEvolutionConfig.getGrowUpConfig();
        petSoulData = MountEvolutionConfig.getSoulConfig();
        petData = MountEvolutionConfig.getPetConfig();

        createUI();

        // During the "cutePet" guide, the rest/fight button is highlighted as soon as it exists.
        if (NewBieUtil.IsGuiding("cutePet"))
        {
            NewBieUtil.ShowGuiding(restOrfightBtn, NewBieUtil.GuideCloseWindow, 1, 0.01f);
        }
    }



    /// <summary>
    /// Lays out every widget at fixed coordinates. The last steps replay any request or data that
    /// came in before the layout existed.
    /// </summary>
    private void createUI()
    {
        changeNameBtn = UICreate.createButton(content, LanUtil.getValue("105453"), 622, -40, 125, 54, 22);
        changeNameBtn.setSize(81, 34);
        changeNameBtn.onClick = onChangeNameHandler;
        changeNameBtn.setDepth(1);
        changeNameBtn.name = "changeNameBtn";
        changeNameBtn.enable = true;

        freelifeBtn = UICreate.createButton(content, "", 70, -265, 75, 36, 18);
        freelifeBtn.styleName = "ButtonSmall";
        freelifeBtn.setText(LanUtil.getValue("105454"));
        freelifeBtn.setDepth(2);
        freelifeBtn.setSize(86, 42);
        freelifeBtn.name = "freelifeBtn";
        freelifeBtn.onClick = onFreeLifeHandler;

        restOrfightBtn = UICreate.createButton(content, "", 220, -265, 75, 36, 18);//休息
        restOrfightBtn.styleName = "ButtonSmall";
        restOrfightBtn.setText(LanUtil.getValue("105455"));
        restOrfightBtn.setDepth(2);
        restOrfightBtn.setSize(86, 42);
        restOrfightBtn.name = "restOrfightBtn";
        // Starts selected. setData later sets Selected from actionState.
        restOrfightBtn.Selected = true;
        restOrfightBtn.onClick = onrestOrfightHandler;

        aptitudeLab = UICreate.createLabel(content, LanUtil.getValue("105456"), 0, 0, 100, 30, 20);
        aptitudeLab.transform.localPosition = new Vector3(25f, -50, 0);
        aptitudeLab.name = "aptitudeLab";

        growUpLab = UICreate.createLabel(content, LanUtil.getValue("105457"), 0, 0, 100, 30, 20);
        growUpLab.transform.localPosition = new Vector3(25f, -75, 0);
        growUpLab.name = "growUpLab";

        lvlLab = UICreate.createLabel(content, LanUtil.getValue("105458"), 0, 0, 100, 30, 20);//等级
        lvlLab.transform.localPosition = new Vector3(230f, -50, 0);
        lvlLab.name = "lvlLab";


        nameInput = UICreate.createInput(content, 298 + 0, -23, 288, 28);//名字
        nameInput.chatLabelPivot(UIWidget.Pivot.Top);
        // The input allows at most 6 characters and 12 bytes. The 12 matches the limit used by
        // checkLength.
        nameInput.maxChars = 6;
        nameInput.maxBytes = 12;
        nameInput.setText("");
        nameInput.color1 = new Color(0.17254902f, 0.08627451f, 0.047058824f);


        skySoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        skySoulText.name = "skySoulText";
        skySoulText.transform.localPosition = new Vector3(315f, -0f - 224, 0);

        landSoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        landSoulText.transform.localPosition = new Vector3(315f, -22 - 224, 0);
        landSoulText.name = "landSoulText";

        lifeSoulText = UICreate.createLabel(content, LanUtil.getValue("105310"), 0, 0, 100, 30, 20);
        lifeSoulText.transform.localPosition = new Vector3(315f, -46 - 224, 0);
        lifeSoulText.name = "lifeSoulText";

        // The three soul text labels are created hidden.
        skySoulText.gameObject.SetActive(false);
        landSoulText.gameObject.SetActive(false);
        lifeSoulText.gameObject.SetActive(false);


        UISprite g99 = UICreate.createUISprite(content, "titleBg6", 345, -325, null, null);
        g99.depth = 1;
        g99.SetDimensions(314, 33);
        g99.name = "labelProBg";

        labelPro = UICreate.createLabel(content, LanUtil.getValue("105459"), 15, -345, 100, 30, 20);
        labelPro.spacingY = 5;
        labelPro.SetDimensions(20, 92);
        labelPro.transform.localPosition = new Vector3(305f, -327f, 0f);

        labelPro.name = "labelPro";

        UISprite bg1;

        // Six row backgrounds stepped 33 units down from y -103, so the last one sits at -103 -
        // 33*5 = -268.
        for (int i = 0; i < 6; i++)
        {
            bg1 = UICreate.createUISprite(imgConteng, "defaultBaseboard5", 480f, -103 - 33 * i, null, null);
            bg1.SetDimensions(339, 29);
            bg1.type = UISprite.Type.Sliced;
            bg1.alpha = 0.6784314f;
            bg1.depth = 1;
            textbgs.Add(bg1);
        }

        line1 = UICreate.createUISprite(imgConteng, "cutoffRule", 480f, -85, null, null);
        line1.SetDimensions(330, 2);
        line1.type = UISprite.Type.Sliced;
        line1.depth = 1;

        gongjiLab = UICreate.createNormalLabel(content, "0", 0, 0, 100, 30, 20);
        gongjiLab.pivot = UIWidget.Pivot.Center;//pivot改成Center
        gongjiLab.transform.localPosition = new Vector3(438f, -115, 0f);//位置改变
        gongjiLab.name = "gongjiLab";



        mingzhongLab = UICreate.createNormalLabel(content, "0", 0, 0, 100, 30, 20);
        mingzhongLab.pivot = UIWidget.Pivot.Center;//pivot改成Center
        mingzhongLab.transform.localPosition = new Vector3(438f, -148f, 0f);//位置改变
        mingzhongLab.name = "mingzhongLab";

        baojiLab = UICreate.createNormalLabel(content, "0", 0, 0, 100, 30, 20);
        baojiLab.pivot = UIWidget.Pivot.Center;//pivot改成Center
        baojiLab.transform.localPosition = new Vector3(438f, -181f, 0f);//位置改变
        baojiLab.name = "baojiLab";

        gongjiGrowAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        gongjiGrowAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        gongjiGrowAdd.transform.localPosition = new Vector3(508f, -115, 0f);//位置改变
        gongjiGrowAdd.name = "gongjiGrowAdd";



        mingzhongGrowAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        mingzhongGrowAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        mingzhongGrowAdd.transform.localPosition = new Vector3(508f, -148, 0f);//位置改变
        mingzhongGrowAdd.name = "mingzhongGrowAdd";



        baojiGrowAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        baojiGrowAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        baojiGrowAdd.transform.localPosition = new Vector3(508f, -181, 0f);//位置改变
        baojiGrowAdd.name = "baojiGrowAdd";



        gongjiSoulAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        gongjiSoulAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        gongjiSoulAdd.transform.localPosition = new Vector3(589f, -115, 0f);//位置改变
        gongjiSoulAdd.name = "gongjiSoulAdd";



        mingzhongSoulAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        mingzhongSoulAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        mingzhongSoulAdd.transform.localPosition = new Vector3(589f, -148, 0f);//位置改变
        mingzhongSoulAdd.name = "mingzhongSoulAdd";

        baojiSoulAdd = UICreate.createNormalLabel(content, "+0", 0, 0, 100, 30, 20);
        baojiSoulAdd.pivot = UIWidget.Pivot.Center;//pivot改成Center
        baojiSoulAdd.transform.localPosition = new Vector3(589f, -181, 0f);//位置改变
        baojiSoulAdd.name = "baojiSoulAdd";

        skyStarList = new List<UISprite>();
        landStarList = new List<UISprite>();
        lifeStarList = new List<UISprite>();

        UISlicedSprite tempSprite;

        // Makes 24 stars in three rows of eight. Indices 0-7 go to the sky row at y -199, 8-15 to
        // the land row at -232 and 16-23 to the life row at -265. Each x is 405 + 29 * column, so
        // index 10 lands at column 2, x = 463.
        for (int i = 0; i < 24; i++)
        {
            tempSprite = NGUITools.AddWidget<UISlicedSprite>(content);

            tempSprite.pivot = UIWidget.Pivot.TopLeft;

            tempSprite.name = "Tempfeather" + i;

            tempSprite.atlas = MyUISettings.atlas;

            tempSprite.spriteName = "petSoulStar0";

            tempSprite.SetDimensions(28, 28);

            tempSprite.transform.localScale = Vector3.one;

            if (i < 8)
            {
                tempSprite.transform.localPosition = new Vector3(29f * i + 405, -199, -0.01f);
                skyStarList.Add(tempSprite);
            }
            if (i >= 8 && i < 16)
            {
                tempSprite.transform.localPosition = new Vector3(29f * (i - 8) + 405, -232, -0.01f);
                landStarList.Add(tempSprite);
            }
            if (i >= 16)
            {
                tempSprite.transform.localPosition = new Vector3(29f * (i - 16) + 405, -265, -0.01f);
                lifeStarList.Add(tempSprite);
            }
        }


        bgs = UICreate.createUISprite(imgConteng, "defaultBoard3", 480f - 330, -151f, null, null);//这两个东西相加等于150
        bgs.SetDimensions(274, 282);//新增两个背景
        bgs.name = "bgs";
        bgMask = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "bgMask"), 480 - 330, -152, 1, 1);//这两个东西相加等于150
        bgMask.depth = 1;
        bgMask.name = "bgMask";

        bgs1 = UICreate.createUIAtlasSimpleBg(imgConteng, UrlManager.ModuleAtlasPath("pet", "petBg"), 150, -220, 1, 1);
        bgs1.depth = 2;
        bgs1.name = "bgs1";


        bgs2 = UICreate.createUISprite(imgConteng, "defaultBoard4", 480, -170, null, null);
        bgs2.SetDimensions(364, 244);
        bgs3 = UICreate.creategroupSprite(imgConteng, "defaultBoard2", 342, -360, 0,0,2,2,121, 68, null);
        bgs3.SetDimensions(640, 128);
        bgs3.name = "bgs3";



        // setData has the same guard, so whichever runs first creates the skill list. Its 525-unit
        // viewport width is the page step used by jumpToPage.
        if (petsskilldraglist == null)
        {
            petsskilldraglist = new DragList(this.gameObject, new Vector4(210f, 0f, 525f, 90), DragList.Vertical, "dragList");
            petsskilldraglist.setCell<PetSkillCell2>(100, 105, 1, 1, 83, 0);
            petsskilldraglist.setLocation(130, -375, 0);
            petsskilldraglist.setBarVisible(false);
            petsskilldraglist.depth = PopupUtil.getNewDepth();

            petsskilldraglist.autoShowAndHideEffect(50, 40);//加上了渐变效果
        }

        isHaveCreated = true;

        // Sends the info request that init deferred, but only while a pet is selected.
        if (isWaiting)
        {
            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                AppFacade.getInstance().SendNotification("sGetPetInfo");
            }
        }

        // Applies data that setData stored before aptitudeLab existed.
        if (thispetinfo != null)
        {
            setData(thispetinfo);
        }

        UISprite bgswsdty1 = UICreate.createUISprite(imgConteng, "titleBg7", 358, -70, null, null);
        bgswsdty1.SetDimensions(105, 28);
        bgswsdty1.name = "lblshuxingBg";
        UILabel shuxinglabel1 = UICreate.createLabel(imgConteng, LanUtil.getValue("104919"), 318, -70, 100, 30, 20);
        shuxinglabel1.effectStyle = UILabel.Effect.Outline;
        shuxinglabel1.color = new Color32(214, 204, 255, 255);
        shuxinglabel1.name = "lblshuxing";



        UILabel shuxingtitle1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110519"), 420, -60, 100, 30, 20);
        shuxingtitle1.name = "shuxing";

        UILabel chengzhang1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110520"), 490, -60, 100, 30, 20);
        chengzhang1.name = "chengzhang";

        UILabel jinghun1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110521"), 570, -60, 100, 30, 20);
        jinghun1.name = "jinghun";

        UILabel gongji1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110522"), 335, -94, 100, 30, 20);
        gongji1.name = "gongji";

        UILabel mingzhong1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110523"), 335, -127, 100, 30, 20);
        mingzhong1.name = "mingzhong";

        UILabel baoji1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110524"), 335, -160, 100, 30, 20);
        baoji1.name = "baoji";

        UILabel tianhun1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110525"), 335, -193, 100, 30, 20);
        tianhun1.name = "tianhun";

        UILabel dihun1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110526"), 335, -226, 100, 30, 20);
        dihun1.name = "dihun";

        UILabel minghun1 = UICreate.createNormalLabel(imgConteng, LanUtil.getValue("110527"), 335, -259, 100, 30, 20);
        minghun1.name = "minghun";

        // Both arrows share OnLeftRightClick, which tells them apart by GameObject name. The left
        // one is mirrored by a -1 x scale.
        CustomInlayButton leftArrowBtn = UICreate.createCustomInlayButton(imgConteng, "left_arrow", "arrow", "arrow", "arrow", 45, -363, OnLeftRightClick);
        leftArrowBtn.setScale(new Vector3(-1, 1, 1));
        leftArrowBtn.setDepth(2);

        CustomInlayButton rightArrowBtn = UICreate.createCustomInlayButton(imgConteng, "right_arrow", "arrow", "arrow", "arrow", 640, -363, OnLeftRightClick);
        rightArrowBtn.setDepth(2);
    }

    /// <summary>
    /// The page count is ceil(skills / 5) from MountAndPetDataCenter.currentVO. For 12 skills that
    /// is 3 pages, so pageIndex stays within 0..2. With no skills the count is 0, so the right
    /// arrow never advances.
    /// </summary>
    private void OnLeftRightClick(GameObject go) {
        int page = Mathf.CeilToInt(MountAndPetDataCenter.currentVO.skillList.Count / 5f);

        switch (go.name) {
            case "left_arrow":
                if (pageIndex > 0) {
                    pageIndex--;
                }
                break;
            case "right_arrow":
                if (pageIndex < page - 1) {
                    pageIndex++;
                }
                break;
        }
        jumpToPage();
    }

    private void jumpToPage() {
        // Springs the list panel to x = -525 * pageIndex at strength 15. Page 2, for example,
        // moves it to -1050.
        SpringPanel.Begin(petsskilldraglist.uiPanel.gameObject, new Vector3((-525) * pageIndex, 0, 0), 15f);
    }

    /// <summary>
    /// Called when the tab is shown. Before createUI exists, it only records that a request is
    /// waiting. Afterwards, it sends "sGetPetInfo" only when PetsPanel.isSecond is already true,
    /// then sets that flag for later calls.
    /// </summary>
    public void init()
    {
        isSetDataYet = false;

        if (!isHaveCreated)
        {
            isWaiting = true;
        }
        else
        {

            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                if(PetsPanel.isSecond)
                    AppFacade.getInstance().SendNotification("sGetPetInfo");
                PetsPanel.isSecond = true;
            }

            // Puts the existing model back into action 0 at 0.8 animation speed.
            if (petModel != null)
            {
                Animator ta = petModel.GetComponent<Animator>();
                ta.SetInteger("action", 0);
                ta.speed = .8f;
            }
        }
    }

    /// <summary>
    /// Current skill page. setData does not reset it.
    /// </summary>
    private int pageIndex = 0;

    /// <summary>
    /// Clears the static instance first, so effect load callbacks that arrive later return early.
    /// </summary>
    public void dispose()
    {
        instance = null;


        if (bgs2 != null)
        {
            bgs2 = null;
        }

        if (petModel != null)
        {
            Destroy(petModel);
            petModel = null;
        }

        if (bgMask != null)
        {
            bgMask.Clean();
            bgMask = null;
        }

        if (bgs1 != null)
        {
            bgs1.Clean();
            bgs1 = null;
        }

        if (changeNameBtn != null)
        {
            changeNameBtn = null;
        }

        if (freelifeBtn != null)
        {
            freelifeBtn = null;
        }

        if (restOrfightBtn != null)
        {
            restOrfightBtn = null;
        }

        if (textbgs.Count > 0)
        {
            for (int i = 0; i < textbgs.Count; i++)
                if (textbgs[i] != null)
                {
                    textbgs[i] = null;
                }

            textbgs.Clear();
        }



        if (line1 != null)
        {
            line1 = null;
        }


        if (petsskilldraglist != null)
        {
            petsskilldraglist.dispose();
            petsskilldraglist = null;
        }

        effectGo1 = null;
        effectGo2 = null;
        effectGo3 = null;
        effectGo4 = null;
        effectGo5 = null;
        effectGo6 = null;
        // The model resource is removed while petModelName still holds the name that built its
        // URL. The name is cleared only afterwards.
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));
        petModelName = "";
        int j = 0;
        // Removes one "effects/petMount" resource per skill id gathered in skillList, then empties
        // the list.
        int length = skillList.Count;
        for (j = 0; j < length; j++)
        {
            LoadManager.getInstance().removeResource(UrlManager.ModelPath(skillList[j].ToString(), "effects/petMount"));
        }
        skillList.Clear();
    }



    /// <summary>
    /// Ignores clicks until setData has run. A missing pet or an empty pet name shows an alert
    /// instead of sending "sFightOrSitePet".
    /// </summary>
    private void onrestOrfightHandler(GameObject go)
    {
        if (!isSetDataYet)
        {
            return;
        }
        if (thispetinfo == null || thispetinfo.petName == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105460"));
        }
        else
            AppFacade.getInstance().SendNotification("sFightOrSitePet");
    }

    /// <summary>
    /// Counts the bytes of the typed name in Encoding.Default and shows an alert when there are
    /// more than 12.
    /// </summary>
    private void checkLength(GameObject go)
    {
        int nameLength = System.Text.Encoding.Default.GetBytes(nameInput.getText()).Length;
        if (nameLength > 12)
            OperateAlert.getInstance().show(LanUtil.getValue("105461"));
    }

    /// <summary>
    /// An empty or filtered name shows an alert. Otherwise the button is disabled until
    /// enableNameBtn or the next setData, which stops repeated sends while "sChangePetName" is
    /// pending.
    /// </summary>
    private void onChangeNameHandler(GameObject go)
    {
        if (nameInput.getText() == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105462"));
        }
        else if (FilterText.GetInstance().IsInvalid(nameInput.getText(), true, 0))
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105463"));
        }
        else
        {

            changeNameBtn.enable = false;
            AppFacade.getInstance().SendNotification("sChangePetName", nameInput.getText());
        }
    }

    /// <summary>
    /// Re-enables the rename button that onChangeNameHandler disabled.
    /// </summary>
    public void enableNameBtn()
    {
        changeNameBtn.enable = true;
    }

    /// <summary>
    /// Needs a non-empty name input. It then opens a confirmation built around thispetinfo.petName,
    /// and yesCallBack sends "sFreePetLife" when confirmed.
    /// </summary>
    private void onFreeLifeHandler(GameObject go)
    {
        if (nameInput.getText() == "")
        {
            OperateAlert.getInstance().show(LanUtil.getValue("105464"));
            return;
        }
        MyAlert.getInstance().showWindow(LanUtil.getValue("105465") + thispetinfo.petName + LanUtil.getValue("105466"), yesCallBack, LanUtil.getValue("105454") + thispetinfo.petName, null, 0, false, 24, 478, 277);
    }

    private void yesCallBack()
    {
        AppFacade.getInstance().SendNotification("sFreePetLife");
    }

    public void CleanData()
    {

    }

    /// <summary>
    /// Stores the data first. If the widgets do not exist yet it stops, and createUI calls it again
    /// later. Otherwise it reloads the model only when needed, fills the labels and the rest/fight
    /// button, feeds the skill list and sets the star rows.
    /// </summary>
    public void setData(PetDetailInfoVO petinfo)
    {
        if (petsskilldraglist == null)
        {
            petsskilldraglist = new DragList(this.gameObject, new Vector4(210f, 0f, 525f, 90), DragList.Vertical, "dragList");
            petsskilldraglist.setCell<PetSkillCell2>(100, 105, 1, 1, 83, 0);
            petsskilldraglist.setLocation(130, -375, 0);
            petsskilldraglist.setBarVisible(false);
            petsskilldraglist.depth = PopupUtil.getNewDepth();
            petsskilldraglist.autoShowAndHideEffect(50, 40);
        }

        if (changeNameBtn != null)
        {
            changeNameBtn.enable = true;
        }

        if (petData == null)
        {
            petData = MountEvolutionConfig.getPetConfig();
        }


        thispetinfo = petinfo;
        isSetDataYet = true;

        // aptitudeLab is null only before createUI has run.
        if (aptitudeLab == null) return;


        oldModelName = petModelName;


        // The model id comes from the key "<petTypeID>.modelID" in the pet config.
        petModelName = JsonUtil.getString(petData, petinfo.petTypeID + ".modelID");

        // The model reloads when the name changed, or when resetData or dispose removed the model
        // even though the name stayed the same.
        if (oldModelName != petModelName || petModel == null)
        {
            if (petModel != null)
            {
                Destroy(petModel);
                petModel = null;
            }

            if (!string.IsNullOrEmpty(petModelName))
            {
                LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));
            }

            // The model URL is removed and then requested at high priority. loadMountsComplete
            // instantiates the result.
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null, null, null, LoadPriority.High);
        }
        aptitudeLab.text = LanUtil.getValue("105467") + petinfo.beastAbility;
        growUpLab.text = LanUtil.getValue("105468") + petinfo.beastGrowth; ;
        lvlLab.text = petinfo.beastLevel + LanUtil.getValue("105469");
        nameInput.Value = petinfo.petName;
        nameInput.color1 = new Color(0.17254902f, 0.08627451f, 0.047058824f);



        // An actionState of 0 selects one label and leaves the button unselected. Any other value
        // selects the other label and marks the button selected.
        string btnstr = (petinfo.actionState == 0) ? LanUtil.getValue("105470") : LanUtil.getValue("105455");

        restOrfightBtn.setText(btnstr);
        if (petinfo.actionState == 0)
        {
            restOrfightBtn.Selected = false;
        }
        else
        {
            restOrfightBtn.Selected = true;
        }






        // Each skill is wrapped in a Hashtable with the keys listdata, beastLvl and currentIndex,
        // which become the data of the PetSkillCell2 cells.
        List<object> ListSkill = new List<object>();
        for (int j = 0; j < thispetinfo.skillList.Count; j++)
        {
            Hashtable skillData = new Hashtable();
            skillData["listdata"] = thispetinfo.skillList[j];
            skillData["beastLvl"] = petinfo.beastLevel;
            skillData["currentIndex"] = j;
            ListSkill.Add(skillData);

            // The IndexOf check keeps skill ids unique across repeated setData calls, so dispose
            // removes each resource only once.
            if (skillList.IndexOf(thispetinfo.skillList[j].skill_id) == -1)
            {
                skillList.Add(thispetinfo.skillList[j].skill_id);
            }
        }

        petsskilldraglist.setListData(ListSkill);//技能

        int i = 0;
        // Each row spreads its soul count n over eight stars. Every star gets tier n/8, and the
        // first n%8 stars get one tier higher. For n = 19, stars 0-2 become "petSoulStar3" and
        // stars 3-7 "petSoulStar2". For n = 0, every star is "petSoulStar0", matching resetData.
        for (i = 0; i < 8; i++)
        {
            if (i < (petinfo.skySoul % 8))
            {
                skyStarList[i].spriteName = "petSoulStar" + ((petinfo.skySoul / 8) + 1);
            }
            else
            {
                skyStarList[i].spriteName = "petSoulStar" + (petinfo.skySoul / 8);
            }
            if (i < (petinfo.earthSoul % 8))
            {
                landStarList[i].spriteName = "petSoulStar" + ((petinfo.earthSoul / 8) + 1);
            }
            else
            {
                landStarList[i].spriteName = "petSoulStar" + (petinfo.earthSoul / 8);
            }
            if (i < (petinfo.liftSoul % 8))
            {
                lifeStarList[i].spriteName = "petSoulStar" + ((petinfo.liftSoul / 8) + 1);
            }
            else
            {
                lifeStarList[i].spriteName = "petSoulStar" + (petinfo.liftSoul / 8);
            }
        }

        gongjiLab.text = petinfo.attack.ToString();

        mingzhongLab.text = petinfo.hit.ToString();

        baojiLab.text = petinfo.crite.ToString();

        gongjiGrowAdd.text = petinfo.growgrowth_attack.ToString();

        mingzhongGrowAdd.text = petinfo.growth_hit.ToString();

        baojiGrowAdd.text = petinfo.growth_crit.ToString();

        // The soul values map as follows: skySoulValue goes to the gongji column, lifeSoulValue to
        // mingzhong and earthSoulValue to baoji.
        gongjiSoulAdd.text = petinfo.skySoulValue.ToString();

        mingzhongSoulAdd.text = petinfo.lifeSoulValue.ToString();

        baojiSoulAdd.text = petinfo.earthSoulValue.ToString();

    }

    /// <summary>
    /// Does nothing before createUI. Otherwise it puts every widget back to its empty state and
    /// destroys the model, while petModelName is kept.
    /// </summary>
    public void resetData()
    {
        if (!isHaveCreated)
        {
            return;
        }
        gongjiLab.text = "0";

        mingzhongLab.text = "0";

        baojiLab.text = "0";

        gongjiGrowAdd.text = "0";

        mingzhongGrowAdd.text = "0";

        baojiGrowAdd.text = "0";

        gongjiSoulAdd.text = "0";

        mingzhongSoulAdd.text = "0";

        baojiSoulAdd.text = "0";

        // The bracketed hex prefix is an NGUI colour tag on the label text.
        aptitudeLab.text = "[72edff]" + LanUtil.getValue("105456");
        growUpLab.text = "[72edff]" + LanUtil.getValue("105457");
        lvlLab.text = "0" + LanUtil.getValue("105469");
        nameInput.setText("");

        if (petsskilldraglist != null)
        {
            // Every skill cell is reset with the "hangBtnNormal" sprite.
            foreach (ListCell renderer in petsskilldraglist.getTileList.cellList)
            {
                ((PetSkillCell2)renderer).resetData("hangBtnNormal");
            }
        }

        string stri = "petSoulStar0";

        int i;
        for (i = 0; i < 8; i++)
        {
            skyStarList[i].spriteName = stri;
            landStarList[i].spriteName = stri;
            lifeStarList[i].spriteName = stri;
        }

        if (petModel != null)
        {
            Destroy(petModel);
            petModel = null;
        }



    }

    /// <summary>
    /// Load callback for the model bundle. It gives up while MountWindow.instance exists, or when
    /// this component has already been destroyed, since Unity's overloaded == reports destroyed
    /// objects as null.
    /// </summary>
    private void loadMountsComplete(LoadParam param)
    {
        if (MountWindow.instance != null)
        {
            return;
        }

        if ((this == null) || (this.gameObject == null))
        {
            return;
        }

        if (petModel != null)
        {
            Destroy(petModel);
        }

        UnityEngine.Object[] objarr = param.assetbundle.LoadAll();


        // The asset named petModelName is taken from the bundle, instantiated, then parented under
        // this tab.
        petModel = Instantiate(param.assetbundle.Load(
                                                        petModelName,
                                                        typeof(GameObject)
                                                    ),
                                                    transform.localPosition,
                                                    Quaternion.identity
                                                   ) as GameObject;

        petModel.transform.parent = this.gameObject.transform;


        petModel.GetComponent<Animator>().SetInteger("action", 0);

        if (effectGo1 != null)
        {
            Destroy(effectGo1);
            effectGo1 = null;
        }

        if (effectGo2 != null)
        {
            Destroy(effectGo1);
            effectGo2 = null;
        }

        if (effectGo3 != null)
        {
            Destroy(effectGo1);
            effectGo3 = null;
        }

        if (effectGo4 != null)
        {
            Destroy(effectGo1);
            effectGo4 = null;
        }
        if (effectGo5 != null)
        {
            Destroy(effectGo1);
            effectGo5 = null;
        }

        if (effectGo6 != null)
        {
            Destroy(effectGo1);
            effectGo6 = null;
        }

        // Angles and positions are read as whole numbers and scale as floats, all from keys
        // prefixed by the model name.
        petModel.transform.eulerAngles = new Vector3(
            JsonUtil.getInt(petData, petModelName + ".angleX"),
            JsonUtil.getInt(petData, petModelName + ".angleY"),
            JsonUtil.getInt(petData, petModelName + ".angleZ"));

        petModel.transform.localPosition = new Vector3(//左右 高低 大小
            JsonUtil.getInt(petData, petModelName + ".posX"),
            JsonUtil.getInt(petData, petModelName + ".posY"),
            JsonUtil.getInt(petData, petModelName + ".posZ"));

        petModel.transform.localScale = new Vector3(
            JsonUtil.getFloat(petData, petModelName + ".scaleX"),
            JsonUtil.getFloat(petData, petModelName + ".scaleY"),
            JsonUtil.getFloat(petData, petModelName + ".scaleZ"));

        // TestModel is attached only when the platform type is NONE.
        if (SDKPlatform.CUR_PLATFORM == SDKPlatformType.NONE)
        {
            TestModel test = TestModel.get(petModel);
        }
        
        // Effect loading starts only now, because the effect callbacks look for bones inside
        // petModel. The bundle URL is removed after the model has been instantiated.
        LoadMountEffects(petModelName);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Reads "&lt;model&gt;.petPoint" as a list of pairs [attach point, effect id]. For each pair
    /// it requests the bundle "GUI_CW_&lt;id&gt;", passing an EffectVO so the callback knows where
    /// to attach it. A missing config or point list stops it early.
    /// </summary>
    private void LoadMountEffects(string petModelName)
    {
        Dictionary<string, object> petData = MountEvolutionConfig.getPetConfig();

        if (petData == null)
        {
            return;
        }

        List<object> petPointList = JsonUtil.getMiniObject(petData, petModelName + ".petPoint") as List<object>;
        if (petPointList == null) return;

        EffectVO effect;
        List<object> templist;

        for (int i = 0; i < petPointList.Count; i++)
        {
            templist = petPointList[i] as List<object>;
            effect = new EffectVO();
            effect.point = templist[0].ToString();
            effect.effect = "GUI_CW_" + templist[1].ToString();

            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effect.effect, "mounts/effects"), LoadMountEffectsCompelete, effect, null, null, LoadPriority.High);
        }

    }

    /// <summary>
    /// Attaches one loaded effect under "root/root_renwu/&lt;point&gt;" in the model with a zeroed
    /// local transform, then resets its shaders. It stops if dispose already cleared the instance
    /// or the bone is absent.
    /// </summary>
    private void LoadMountEffectsCompelete(LoadParam param)
    {
        EffectVO custom = param.customParam as EffectVO;
        string pointString = custom.point;
        string effectString = custom.effect;

        if (instance == null) return;

        Transform tra;

        tra = petModel.transform.FindChild("root/root_renwu/" + custom.point);

        if (tra == null)
        {
            return;
        }


        GameObject creaetrest = Instantiate(param.assetbundle.Load(custom.effect, typeof(GameObject))) as GameObject;
        creaetrest.transform.parent = tra;
        creaetrest.transform.localPosition = Vector3.zero;
        creaetrest.transform.localEulerAngles = Vector3.zero;
        creaetrest.transform.localScale = Vector3.one;
        EffectUitl.resetShader(creaetrest.transform, false);
    }

    /// <summary>
    /// Carries the attach point and effect asset name from the request in LoadMountEffects to
    /// LoadMountEffectsCompelete.
    /// </summary>
    private class EffectVO
    {
        public string point;
        public string effect;
    }

    /// <summary>
    /// Returns true whether or not createUI has run.
    /// </summary>
    public bool isCreated()
    {
        return true;
    }

    /// <summary>
    /// Tab title, taken from the language table.
    /// </summary>
    public string getTitle()
    {
        return LanUtil.getValue("105471");
    }

    public string getEnglishTitle() {
        return "PetInfomations";
    }
}
