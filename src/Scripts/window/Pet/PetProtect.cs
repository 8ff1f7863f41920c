/*
 * Builds and drives a pet "guard" tab: on its first init it lays out NGUI widgets, and on later
 * calls it asks for fresh pet info through the "sGetPetInfo" notification. setData reads the
 * selected pet from MountAndPetDataCenter and fills three parts in order: the skill list
 * (SetSkill), the stat labels (SetText) and the 3D model (SetModel). The model arrives
 * asynchronously in loadMountsComplete, which places it from the pet config and then loads any
 * attached effects. The guard button sends a "sSendProtect" notification whose action depends on
 * the button caption setData chose. dispose releases widgets and per-skill resources and empties
 * the static skill id list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using System.Collections;
using AssemblyCSharp;

public class PetProtect : MonoBehaviour,ITabbed
{
    public static PetProtect instance;
    /// <summary>
    /// Page currently shown by the skill list arrows; it is changed only in OnLeftRightClick and
    /// stays within the page count computed there.
    /// </summary>
    private int pageIndex = 0;
    /// <summary>
    /// Set at the end of the first init, so later init calls skip the layout and only request fresh
    /// pet info.
    /// </summary>
    private Boolean isCreate = false;
    private Dictionary<string, object> config;
    private string petModelName;
    private UILabel lblBeastAbility;
    private UILabel lblActtack;
    private UILabel lblNextAttack;
    private UILabel lblChange;
    private UILabel lblPetName;
    private DragList dragList;
    private UILabel lblTips;
    private UILabel labelPro;
    private PetDetailInfoVO currentPetVO;
    private Button btnProtect;
    private GameObject myContent;
    GameObject petModel;
    /// <summary>
    /// 控制是否需要加载模型
    /// </summary>
    private string currentName = "";
    /// <summary>
    /// NGUI colour tags indexed by nameColorValue; SetText closes the coloured span with "[-]".
    /// </summary>
    private string[] nameColor = new string[] { "[ffffff]", "[07ff01]", "[00deff]", "[cc00ff]", "[ffb400]", "[ff0000]" };
    private groupSprite spriteBg;
    private UISprite spriteLblBg, spriteName, spriteScroll, spritePetBg;
    private UIAtlasSimpleBg bgMask, spritePetBgCircle;
    /// <summary>
    /// Static, so every instance shares it: it holds each distinct skill id that SetSkill has
    /// listed, drives the arrow page count and is emptied by dispose.
    /// </summary>
    static List<int> skillList;
    UISprite bgPetInfo;
    UIAtlasSimpleBg bgTitlePeo, bgTitlePet;
    UISprite bgText;
    CustomInlayButton btnLeft, btnRight;

    public PetProtect()
    {
        // The static instance is set here and cleared in dispose.
        instance = this;
    }

    public void init()
    {
        if (isCreate)
        {
            // A later init refreshes only when a pet is selected; the reply is expected to come
            // back through setData.
            if (MountAndPetDataCenter.currentSelectPet != 0)
            {
                AppFacade.getInstance().SendNotification("sGetPetInfo");
            }
        }
        else
        {
            base.gameObject.name = "PetProtect";
            transform.localScale = Vector3.one;

            myContent = UICreate.createGameObject(gameObject, 0, 0, 0);
            myContent.transform.localPosition = new Vector3(0, 0, 0.1f);
            myContent.gameObject.name = "myContent";

			spritePetBg = UICreate.createUISprite(myContent, "defaultBoard3", 150, -151,null,null);
            spritePetBg.SetDimensions(284, 280);
			spritePetBg.name = ("petBg");
            bgMask = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "bgMask", "uiatlas"), 150, -152, 1, 1);
            bgMask.depth = 1;
            bgMask.name = ("bgMask");

            spritePetBgCircle = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "petBg", "uiatlas"), 150, -220, 1, 1);
            spritePetBgCircle.depth = 1;
            spritePetBgCircle.name = ("petBgCircle");

            bgPetInfo = UICreate.createUISprite(myContent, "defaultBoard4", 480, -130,null,null);
            bgPetInfo.SetDimensions(364, 216);

            spriteBg = UICreate.creategroupSprite(myContent, "defaultBoard2", 342, -360, 1, 1, 2, 2, 121, 68);
            spriteBg.SetDimensions(640, 128);
            spriteBg.name = "bgs3";

            labelPro = UICreate.createLabel(myContent, "守护可用技能", 15, -317, 100, 30, 20);
            labelPro.spacingY = 5;
            labelPro.SetDimensions(20, 92);
            labelPro.transform.localPosition = new Vector3(305,-317,0);

            labelPro.name = "labelPro";
            spriteLblBg = UICreate.createUISprite(myContent, "titleBg6", 345, -315,null,null);
            spriteLblBg.depth = 1;
            spriteLblBg.SetDimensions(314, 33);
            spriteLblBg.name = ("labelProBg");

            spriteName = UICreate.createUISprite(myContent, "titleBg6", 143, -39,null,null);
            spriteName.SetDimensions(259, 33);
            spriteName.name = ("spriteName");

            lblPetName = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
            lblPetName.pivot = UIWidget.Pivot.Center;
            lblPetName.transform.localPosition = new Vector3(143, -40);

            skillList = new List<int>();
            if (dragList == null)
            {
                // The viewport is 525 wide, which equals five cells of 105. OnLeftRightClick
                // assumes five skills per page, and jumpToPage shifts the panel by 525 per page.
                dragList = new DragList(gameObject, new Vector4(210, 0, 525, 90), DragList.Vertical, "dragList");
                dragList.setCell<PetSkillCell2>(100, 105, 1, 1, 83, 0);
                dragList.setLocation(130, -375, 0);
                dragList.setBarVisible(false);
                dragList.depth = PopupUtil.getNewDepth();
                dragList.autoShowAndHideEffect(50, 40);
            }

            if (lblBeastAbility == null)
            {
                lblBeastAbility = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
                lblBeastAbility.gameObject.name = ("lblBeastAbility");
                lblBeastAbility.gameObject.transform.localPosition = new Vector3(354, -42);
                lblBeastAbility.effectStyle = UILabel.Effect.None;
            }

            if (lblChange == null)
            {
                lblChange = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
                lblChange.gameObject.name = ("lblChange");
                lblChange.gameObject.transform.localPosition = new Vector3(314, -65);
                lblChange.effectStyle = UILabel.Effect.None;
            }

            bgTitlePet = UICreate.createUIAtlasSimpleBg(myContent,UrlManager.ModuleAtlasPath("pet","petTitle","uiatlas"),419,-103,1,1);
            bgTitlePet.depth = 1;
            bgTitlePeo = UICreate.createUIAtlasSimpleBg(myContent, UrlManager.ModuleAtlasPath("pet", "peolepTitle", "uiatlas"), 584, -103,1,1);
            bgTitlePeo.depth = 1;

            // Draws three stacked row backgrounds, 33 units apart (y = -136, -169, -202), each
            // with an arrow sprite. They sit behind the three-line current and next stat labels.
            for (int i = 0; i < 3; i++)
            {
                UISprite bgPro = UICreate.createUISprite(myContent, "defaultBaseboard5", 482, -136 - 33 * i,null,null);
                bgPro.SetDimensions(330, 29);
                bgPro.type = UISprite.Type.Sliced;
                bgPro.alpha = (171/255f);
                bgPro.depth = 1;
                UISprite rightArrow = UICreate.createUISprite(myContent, "rightArrow", 506, -136 - 33 * i,null,null);
                rightArrow.type = UISprite.Type.Simple;
                rightArrow.SetDimensions(33, 25);
                rightArrow.depth = 3;
            }
            bgText = UICreate.createUISprite(myContent, "cutoffRule", 479, -83,null,null);
            bgText.SetDimensions(330, 3);

            lblTips = UICreate.createLabel(gameObject, "label", 0, 0, 100, 30, 20);
            lblTips.text = "最多拥有2个守护宠物";
            lblTips.transform.localPosition = new Vector3(337, -270);
            lblTips.effectStyle = UILabel.Effect.None;

            if (lblActtack == null)
            {
                lblActtack = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
                lblActtack.gameObject.name = ("lblActtack");
                lblActtack.pivot = UIWidget.Pivot.Left;
                lblActtack.gameObject.transform.localPosition = new Vector3(324, -176);
                lblActtack.spacingY = 13;
                lblActtack.effectStyle = UILabel.Effect.None;
            }

            if (lblNextAttack == null)
            {
                lblNextAttack = UICreate.createLabel(gameObject, "", 0, 0, 100, 30, 20);
                lblNextAttack.gameObject.name = ("lblNextAttack");
                lblNextAttack.pivot = UIWidget.Pivot.Left;
                lblNextAttack.gameObject.transform.localPosition = new Vector3(562, -176);
                lblNextAttack.spacingY = 13;
                lblNextAttack.effectStyle = UILabel.Effect.None;
            }

            btnProtect = UICreate.createButton(gameObject, "", 0, 0, 125, 54, 22);
            btnProtect.transform.localPosition=new Vector3(598, -268);

            // The action is chosen from the caption setData picked: the text used when info.guard
            // is 1 gives action 0, any other caption gives action 1. The pet id comes from
            // currentPetVO.
            btnProtect.onClick = delegate(GameObject go) 
            {
				if(MountAndPetDataCenter.currentVO == null) return;
                Proto11400523 token = new Proto11400523();
                if (btnProtect.getText().Equals("取消守护"))
                {
                    token.action = 0;
                }
                else
                {
                    token.action = 1;
                }
                token.beast = currentPetVO.petID;
                AppFacade.getInstance().SendNotification("sSendProtect", token);
            };
            
            // Both arrows share OnLeftRightClick, which tells them apart by go.name. The left one
            // reuses the right-arrow art, mirrored by the negative X scale.
            btnLeft = UICreate.createCustomInlayButton(gameObject, "leftArrow", "arrow", "arrow", "arrow", 45, -363, OnLeftRightClick, "MyUISettings", true);
            btnLeft.setScale(new Vector3(-1, 1, 1));
            btnLeft.setDepth(2);
            btnRight = UICreate.createCustomInlayButton(gameObject, "rightArrow", "arrow", "arrow", "arrow", 640, -363, OnLeftRightClick, "MyUISettings", true);
            btnRight.setDepth(2);
            // The first fill happens before isCreate is set, so the widgets above must already
            // exist when setData runs.
            setData();
            isCreate = true;
        }
    }
    
    /// <summary>
    /// Copies the current selection from MountAndPetDataCenter. If no pet is selected it returns
    /// early, so the labels keep whatever they last showed. The guard flag comes from
    /// _petDetailInfoDic under the pet id, and SetSkill, SetText and SetModel then run in that
    /// order.
    /// </summary>
    public void setData()
    {
        currentPetVO = MountAndPetDataCenter.currentVO;//当前选择宠物
        // The model name is read before the null check, so SetModel later compares against this
        // value.
        petModelName = MountAndPetDataCenter.currentSelectPetModel.ToString();
		if(currentPetVO == null) return;
       config = ConfigManager.getInstance().getMiniJson("pet") as Dictionary<string, object>;

        ProtoBaseBeastInfo info = MountAndPetDataCenter._petDetailInfoDic[currentPetVO.petID];
        if (info.guard == 1)
        {
            btnProtect.setText("取消守护");
        }
        else
        {
            btnProtect.setText("守护");
        }
        
        SetSkill();
        SetText();
        SetModel();
    }
    /// <summary>
    /// Builds one Hashtable per shown skill, holding the skill, the pet level and the skill's index
    /// in the pet's full skill list, and hands them to dragList. Only skill ids above 418100050 are
    /// listed; ids at or below it are skipped. Each listed id is also added once to the shared
    /// skillList.
    /// </summary>
    private void SetSkill()
    {
        List<object> skillData = new List<object>();
        for (int i = 0; i < currentPetVO.skillList.Count; i++)
        {
            if (currentPetVO.skillList[i].skill_id <= 418100050) continue;

            Hashtable param = new Hashtable();
            param["listdata"] = currentPetVO.skillList[i];
            param["beastLvl"] = currentPetVO.beastLevel;
            param["currentIndex"] = i;
            skillData.Add(param);
            if (skillList.IndexOf(currentPetVO.skillList[i].skill_id) == -1)
            {
                skillList.Add(currentPetVO.skillList[i].skill_id);
            } 
        }
        dragList.setListData(skillData);
    }
    /// <summary>
    /// Shows the labels that CleanData hid, then fills them. The transform values of all the pet's
    /// skills are summed, including skills SetSkill skipped. The next-stat column is each current
    /// stat times (ability_trans_rate + that sum) / 100, rounded up. Example: rate 12.4 and sum 5
    /// give 0.174, so attack 100 shows 18, and the rate label shows ceil(12.4) = 13.
    /// </summary>
    private void SetText()
    {
        this.lblBeastAbility.gameObject.SetActive(true);
        this.lblChange.gameObject.SetActive(true);
        this.lblActtack.gameObject.SetActive(true);
        this.lblNextAttack.gameObject.SetActive(true);
        this.lblPetName.gameObject.SetActive(true);
        int transform = 0;
        for (int i = 0; i < currentPetVO.skillList.Count; i++)
        {
            transform += currentPetVO.skillList[i].transform;
        }
        float rate = currentPetVO.ability_trans_rate;
        lblPetName.text = nameColor[nameColorValue(currentPetVO.beastAbility)] + currentPetVO.petName + "[-]";
        lblBeastAbility.text = string.Format("资质:{0}", currentPetVO.beastAbility);
        lblChange.text = string.Format("属性转化率:{0}%(资质)+{1}%(技能)", Mathf.CeilToInt(rate), transform);
        lblActtack.text = string.Format("攻击:     {0}\n暴击:     {1}\n命中:     {2}", currentPetVO.attack, currentPetVO.crite, currentPetVO.hit);

        float num = (rate + transform) / 100;
        lblNextAttack.text = string.Format("{0}\n{1}\n{2}", Mathf.CeilToInt(currentPetVO.attack * num), Mathf.CeilToInt(currentPetVO.crite * num), Mathf.CeilToInt(currentPetVO.hit * num));
    }
    /// <summary>
    /// A load starts only when the model name differs from the one last requested. The old model is
    /// destroyed at once, and the new one appears when loadMountsComplete runs.
    /// </summary>
    private void SetModel()
    {
        if (currentName != petModelName)
        {
            currentName = petModelName;
            if (petModel != null)
            {
                GameObject.Destroy(petModel);
            }
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadMountsComplete, null, null, null, 2);
        }
    }

    /// <summary>
    /// Returns at once if init never built the labels. Resetting currentName makes the next
    /// SetModel reload even the same model, because the model object has just been destroyed.
    /// </summary>
    public void CleanData()
    {
        if (lblBeastAbility == null) return;
        this.lblBeastAbility.gameObject.SetActive(false);
        this.lblChange.gameObject.SetActive(false);
        this.lblActtack.gameObject.SetActive(false);
        this.lblNextAttack.gameObject.SetActive(false);
        this.lblPetName.gameObject.SetActive(false);
        GameObject.Destroy(petModel);
        currentName = "";
    }

    /// <summary>
    /// 等级划分了颜色
    /// </summary>
    private int nameColorValue(int lvl)
    {
         
        for (int i = 5; i >= 0; i--)
        {
            if (lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(), "aptitude." + i) )
            {
                       return i;
            }
        }
        return -1;
    }

    public void SetPetEnable(bool isShow)
    {
        if (petModel != null) petModel.SetActive(isShow);
    }

    /// <summary>
    /// The page count is the number of distinct skill ids in the shared skillList divided by five,
    /// rounded up. Example: 7 ids give ceil(1.4) = 2 pages, so pageIndex stays at 0 or 1. The panel
    /// is re-sprung even when the index did not change.
    /// </summary>
    private void OnLeftRightClick(GameObject go)
    {
        int length = Mathf.CeilToInt(skillList.Count / 5.0f);
        switch (go.name)
        {
            case "leftArrow":
                if (pageIndex > 0)
                {
                    pageIndex--;
                }
                break;
            case "rightArrow":
                if (pageIndex < length - 1)
                {
                    pageIndex++;
                }
                break;
            default:
                break;
        }
        jumpToPage();
    }
    private void jumpToPage()
    {
        // Springs the list panel to X = -525 × pageIndex at strength 15. For example, page 1 moves
        // it to -525.
        SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(-525 * pageIndex, 0, 0), 15);
    }

    /// <summary>
    /// Does nothing while MountWindow.instance exists. Any earlier model is destroyed before the
    /// bundle's asset named petModelName is instantiated under this object. Rotation, position and
    /// scale are read from the pet config under keys prefixed by the model name. Effects are
    /// requested next, and the bundle is then released through removeResource.
    /// </summary>
    private void loadMountsComplete(LoadParam param)
    {
        if (MountWindow.instance != null) return;
        if (this.gameObject == null) { return; }
        if (petModel != null)
        {
            GameObject.Destroy(petModel);
        }
        UnityEngine.Object[] objects = param.assetbundle.LoadAll();
        petModel = UnityEngine.Object.Instantiate(param.assetbundle.Load(petModelName, typeof(UnityEngine.GameObject)),
                                                                        gameObject.transform.localPosition, Quaternion.identity) as UnityEngine.GameObject;
        petModel.transform.parent = gameObject.gameObject.transform;
        Animator pettor = petModel.GetComponent<Animator>();
        pettor.SetInteger("action", 0);
        Dictionary<string, object> config = MountEvolutionConfig.getPetConfig();
        petModel.transform.eulerAngles = new Vector3(JsonUtil.getInt(config, petModelName + ".angleX"), JsonUtil.getInt(config, petModelName + ".angleY"), JsonUtil.getInt(config, petModelName + ".angleZ"));
        petModel.transform.localPosition = new Vector3(JsonUtil.getInt(config, petModelName + ".posX"), JsonUtil.getInt(config, petModelName + ".posY"), JsonUtil.getInt(config, petModelName + ".posZ"));
        petModel.transform.localScale = new Vector3(JsonUtil.getFloat(config, petModelName + ".scaleX"), JsonUtil.getFloat(config, petModelName + ".scaleY"), JsonUtil.getFloat(config, petModelName + ".scaleZ"));
        LoadMountEffects(petModelName);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Each "petPoint" entry in the pet config is a list whose first item is an attach point name
    /// and whose second item is an effect suffix, prefixed with "GUI_CW_". Each entry starts its
    /// own load, carrying its EffectVO as the custom parameter for the completion callback.
    /// </summary>
    private void LoadMountEffects(string petModelName)
    {
        Dictionary<string, object> config = MountEvolutionConfig.getPetConfig();
        if (config == null) return;
        List<object> effectArr = JsonUtil.getMiniObject(config, petModelName + ".petPoint") as List<object>;
        if (effectArr == null) return;
        for (int i = 0; i < effectArr.Count; i++)
        {
            EffectVO vo = new EffectVO();
            List<object> arrs = effectArr[i] as List<object>;
            
            vo.point = arrs[0].ToString();
            
            vo.effect = "GUI_CW_" + arrs[1].ToString();
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(vo.effect, "mounts/effects"), LoadMountEffectsCompelete, vo, null, null, 2);
        }
    }

    /// <summary>
    /// Attaches the loaded effect under "root/root_renwu/" plus the point name inside the current
    /// petModel, with zero local position and rotation and unit scale. If that child is not found,
    /// the effect is not instantiated.
    /// </summary>
    private void LoadMountEffectsCompelete(LoadParam param)
    {
        EffectVO vo = param.customParam as EffectVO;
        string point = vo.point;
        string effect = vo.effect;

        Transform effectPoint = petModel.transform.FindChild("root/root_renwu/" + vo.point);

        if (effectPoint != null)
        {
            GameObject wing = UnityEngine.Object.Instantiate(param.assetbundle.Load(vo.effect,
                typeof(UnityEngine.GameObject))) as UnityEngine.GameObject;
            wing.transform.parent = effectPoint;
            wing.transform.localPosition = Vector3.zero;
            wing.transform.localEulerAngles = Vector3.zero;
            wing.transform.localScale = Vector3.one;
            EffectUitl.resetShader(wing.transform, false);
        }
    }
    
    /// <summary>
    /// Clears the static instance and cleans the list and the atlas backgrounds. For each recorded
    /// skill id it removes the resource at the "effects/petMount" model path, then empties the
    /// shared skillList.
    /// </summary>
    public void dispose()
    {
        instance = null;
        
        if (dragList != null)
        {
            dragList.dispose();
            dragList = null;
        }

        if (bgTitlePet != null)
        {
            bgTitlePet.Clean();
            bgTitlePet = null;
        }
        if (bgTitlePeo != null)
        {
            bgTitlePeo.Clean();
            bgTitlePeo = null;
        }
        if (bgMask != null)
        {
            bgMask.Clean();
            bgMask = null;
        }

        if (spritePetBgCircle != null)
        {
            spritePetBgCircle.Clean();
            spritePetBgCircle = null;
        }


        if (skillList != null)
        {

            for (int i = 0; i < skillList.Count; i++)
            {

                LoadManager.getInstance().removeResource(UrlManager.ModelPath(skillList[i].ToString(), "effects/petMount"));
            }
            skillList.Clear();
        }
    }

    /// <summary>
    /// Reports created even before init has run.
    /// </summary>
    public bool isCreated()
    {
        return true;
    }

    public string getTitle()
    {
        return "守护";
    }

    public string getEnglishTitle()
    {
        return "PetProtect";
    }
}

