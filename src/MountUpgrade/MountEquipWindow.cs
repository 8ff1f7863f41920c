/*
 * Shows the mount equipment screen: eight equipment slots in two columns, seven attribute totals,
 * the mount model with its effects, and buttons for compounding and set properties. OnStart builds
 * the widgets from whatever MountEquipUtil already holds, asks for panel data and registers
 * MountEquipMediator. The mediator later calls setdata with that data, and refreshMountEquip when
 * worn items change. setdata starts the model load; loadMountComplete then places the model from
 * MountEvolutionConfig and picks one of two effect paths by shape id, with level-based effects
 * loaded asynchronously through loadMountEffect.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using AssemblyCSharp;

public class MountEquipWindow : Window
{
    private string mountId;                                 //坐骑id
    private GameObject mountGo;
    private UILabel lblTitle;
    private UILabel lblProperty;                             //属性
    private CustomInlayButton btnSuitPro;
    /// <summary>
    /// Set in OnStart and cleared in destroy, so it refers to the open window only while one
    /// exists.
    /// </summary>
    public static MountEquipWindow instance;
    private Button btnCompound;
    private GameObject root;
    /// <summary>
    /// Slot i of viewImagList, slot i of partList and key i of mountEquipDic all describe the same
    /// equipment position.
    /// </summary>
    private List<EquipImage> viewImagList = new List<EquipImage>();
    private List<UIAtlasSimpleBg> cleanList = new List<UIAtlasSimpleBg>();
    private List<UIAtlasSimpleBg> partList = new List<UIAtlasSimpleBg>();
    /// <summary>
    /// Effect objects attached to the model by either effect path.
    /// </summary>
    private List<GameObject> effect_list = new List<GameObject>();


	protected override void OnStart ()
	{
        // initUI must run before the mediator is registered, because setdata and refreshMountEquip
        // write to its widgets; replies reach the window only through that mediator.
        instance = this;
        initUI();
        AppFacade.getInstance().SendNotification("sMountEquipPanelInfo");
        AppFacade.getInstance().RegisterMediator(new MountEquipMediator(this));
        setSize(1038, 598);
        // Creates a ButtonList as a child of content on the same layer and sets it up for the
        // MountEquip module.
        GameObject go = new GameObject();
        ButtonList temp = go.AddComponent<ButtonList>();
        go.name = "ButtonListForPetMount";
        go.layer = content.layer;
        go.transform.parent = content.transform;
        temp.gameObject.transform.localPosition = new Vector3(-140, 30, 0);
        temp.setType(16, "MountEquip");
    }

    private void initUI()
    {
        btnCompound = UICreate.createButton(content, LanUtil.getValue(110902), 830, -493, 125, 54, 22);
        btnCompound.setSize(125, 60);
        btnCompound.name = "btnCompound";
        btnCompound.onClick = onbtnClick;
        UISprite back = UICreate.createUISprite(content, "defaultBoard1",342,-284,null,null);
        back.SetDimensions(624, 475);

        UISprite rightUp = UICreate.createUISprite(content, "defaultBaseboard3",813,-249,null,null);
        rightUp.SetDimensions(307, 406);

        groupSprite rightDown = UICreate.creategroupSprite(content, "defaultBaseboard7", 813, -265, 286, 356, 1, 2);
        rightDown.depth = 1;

        UISprite rightTitle = UICreate.createUISprite(content, "titleBg4", 813, -67, null, null);
        rightTitle.SetDimensions(280, 33);
        rightTitle.depth = 1;

        lblTitle = UICreate.createLabel(content,LanUtil.getValue(110903), 0, 0, 100, 30, 20);
        lblTitle.effectStyle = UILabel.Effect.None;
        lblTitle.depth = 2;
        lblTitle.name = "lblTitle";
        lblTitle.pivot = UIWidget.Pivot.Center;
        lblTitle.transform.localPosition = new Vector3(818, -69);
        lblTitle.effectColor = new Color32((byte)147,(byte)45,(byte)205,(byte)255);
        lblTitle.effectStyle = UILabel.Effect.Outline;

        UILabel lblRule = UICreate.createLabel(content, LanUtil.getValue(107512), 152, -488, 100, 30, 20);
        lblRule.name = "lblRule";

        // The collider is padded 10 units beyond the label on each axis and centred at half its
        // width, so clicks on the rule text open the tips popup.
        BoxCollider bc = lblRule.gameObject.AddComponent<BoxCollider>();
        bc.size = new Vector3(lblRule.width + 10, lblRule.height + 10);
        bc.center = new Vector3(lblRule.width / 2, 0);

        UIEventListener.Get(bc.gameObject).onClick = delegate(GameObject go)
        {
            // Builds two numbered lines from language entries, joined by a full-width stop and a
            // newline.
            TipsPanel.getInstance().ShowWindow("1."+LanUtil.getValue(110905)+"。\n2."+LanUtil.getValue(110930),
                LanUtil.getValue(110554), 350, 230, 20, 0, 0, true);
        };

        lblProperty = UICreate.createLabel(content, "", 686, -303, 100, 30, 20);
        lblProperty.effectStyle = UILabel.Effect.None;
        lblProperty.depth = 2;
        lblProperty.name = "lblProperty";
        lblProperty.spacingY = 30;

        UIAtlasSimpleBg IDMark = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("mountEquip", "mark", "uiatlas"), 346, -265, 1, 1, 0);
        IDMark.depth = 1;
        cleanList.Add(IDMark);

        UIAtlasSimpleBg stand = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("mountEquip", "stand", "uiatlas"), 346, -394, 1, 1, 0);
        stand.depth = 2;
        cleanList.Add(stand);

        // Shares onbtnClick with btnCompound. The handler tells them apart by GameObject name, so
        // these names must match its case labels.
        btnSuitPro = UICreate.createCustomInlayButton(content, "btnSuitPro", "batchAdd", "click_Mask", "",346, -483, onbtnClick, "mall", false);
        btnSuitPro.fontSize = 22;
        btnSuitPro.setText(LanUtil.getValue(110922), false);
        btnSuitPro.setSize(100, 40);
        btnSuitPro.setTextlabelPosition(Vector3.zero);
        btnSuitPro.setTextlabelColor(Color.white);
        btnSuitPro.setDepth(3);
        btnSuitPro.setSpace(0, 0);

        for (int i = 0; i < 6; i++)
        {
            UISprite rightDiv = UICreate.createUISprite(content, "cutoffRule", 814, -137-50*i, null, null);
            rightDiv.SetDimensions(270, 2);
            rightDiv.depth = 2;
        }
        
        // Builds the eight slots. Each one gets a grid frame and its own placeholder image, loaded
        // from atlas entry i+1.
        for (int i = 0; i < 8; i++)
        {
            GameObject carImage = new GameObject();
            carImage.name = "equipImage" + i.ToString();
            carImage.layer = content.layer;
            carImage.transform.parent = content.transform;

            EquipImage mCarImage = carImage.AddComponent<EquipImage>();
            mCarImage.cellType = ECellType.EMOUNT_EQUIP;
            mCarImage.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            mCarImage.setPackImageDepth(2);
            mCarImage.showItemCount = false;
            mCarImage.ShowSingleGrid = false;
            mCarImage.showBind = false;
            UIAtlasSimpleBg carImageBgbg = UICreate.createUIAtlasSimpleBg(mCarImage.gameObject, UrlManager.ModuleAtlasPath("otherToolIcon", "single_grid", "uiatlas"), 0, 0, 1, 1, 0f);
            carImageBgbg.depth = 1;
            cleanList.Add(carImageBgbg);
            UIAtlasSimpleBg partImage = UICreate.createUIAtlasSimpleBg(mCarImage.gameObject,UrlManager.ModuleAtlasPath("mountEquip", (i+1).ToString()  ,"uiatlas"),0,0,1,1,0f);
            partImage.depth = 2;
            partList.Add(partImage);
            cleanList.Add(partImage);

            // The collider is on the placeholder, so it gets clicks only while the slot is empty
            // and the placeholder is active.
            bc = partImage.gameObject.AddComponent<BoxCollider>();
            bc.size = new Vector3(70,70);
            bc.center = new Vector3(0, 0);
            UIEventListener.Get(bc.gameObject).onClick = gotoActivity;
            // The column comes from i / 4 and the row from i % 4. Slot 5 lands at x 92 + 501 = 593
            // and y -101 - 122 = -223, the second row of the right column.
            mCarImage.setLocation(92 + (i / 4) * (501), -101 - (i % 4) * (122), 0);
            viewImagList.Add(mCarImage);
            // Fills the slots already known before panel data arrives and hides their
            // placeholders; later changes go through refreshMountEquip.
            if (MountEquipUtil.mountEquipDic.ContainsKey(i))
            {	
				viewImagList[i].Value = MountEquipUtil.mountEquipDic[i]; 
                partList[i].gameObject.SetActive(false);
            }
        }

        // Parent for the mount model; loadMountComplete places the model here and setModelVissible
        // toggles it.
        root = UICreate.createGameObject(content, 2, -110, 0);
    }

    /// <summary>
    /// 跳向相关的副本
    /// </summary>
    private void gotoActivity(GameObject go)
    {
        // Preselects an activity for the activity window, opens it, then closes this window.
        ActivityWindow.activityId = 100000043;
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("activity", 0, 0));
        destroy();
    }

    private void onbtnClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnCompound":
                // Compounding opens only after the mount model has loaded, because mountGo stays
                // null until loadMountComplete runs.
                if (mountGo != null)
                    AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("MECompound", 0, 0));//打开合成界面
                break;
            case "btnSuitPro":
                MESuitPropPanel.getInstance();
                break;
        }
    }

    public override void destroy()
    {
        // Removing the mediator first stops notifications from reaching a window that is being
        // torn down.
        AppFacade.getInstance().RemoveMediator("MountEquipMediator");
        LoadManager.getInstance().removeResource(UrlManager.ModelPath(mountId, "mounts"));
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("mountEquip", "uiatlas"));
        instance = null;
        // Releases every atlas background registered in initUI, including the slot placeholders.
        for (int i = 0; i < cleanList.Count; i++)
        {
            cleanList[i].Clean();
        }
        cleanList.Clear();
        base.destroy();
    }

    public void refreshMountEquip()
    {
        // Relies on viewImagList and partList having the same length, since initUI builds them
        // together. An empty slot gets a null value and shows its placeholder again.
        for (int i = 0; i < viewImagList.Count; i++)
        {
            bool haveData = MountEquipUtil.mountEquipDic.ContainsKey(i);
            viewImagList[i].Value = (haveData == true) ? MountEquipUtil.mountEquipDic[i] : null;
            partList[i].gameObject.SetActive(!haveData);
        }
    }

    internal void setdata(Proto51400414 data)
    {
        // Needs data.attr to hold at least seven values. Each value is paired with a language
        // label and followed by a newline.
        lblProperty.text = LanUtil.StringProfile(new string[] {
			LanUtil.getValue(104902),data.attr[0].ToString(),"\n",
			LanUtil.getValue(104903),data.attr[1].ToString(),"\n",
			LanUtil.getValue(104904),data.attr[2].ToString(),"\n",
			LanUtil.getValue(104907),data.attr[3].ToString(),"\n",
			LanUtil.getValue(104908),data.attr[4].ToString(),"\n",
			LanUtil.getValue(104905),data.attr[5].ToString(),"\n",
			LanUtil.getValue(104906),data.attr[6].ToString(),"\n"
		});
        // Loads the model only while none exists, so later panel updates refresh the attribute
        // text without reloading it. mountId is passed as the load's custom parameter and later
        // serves as the asset name and the config key.
        if(mountGo == null)
        {
            mountId = data.mount_id.ToString();
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountId, "mounts"), loadMountComplete, mountId, null, null, 2);
        }
    }
    private int currentMountShape;
    private void loadMountComplete(LoadParam param)
    {
        // The load is asynchronous; if the window was destroyed first, content is null and the
        // result is dropped.
        if (content == null) return;
        currentMountShape = Convert.ToInt32(param.customParam);
        mountGo = GameObject.Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        mountGo.name = "mount";
        mountGo.transform.parent = root.transform;
        mountGo.transform.localScale = Vector3.one;
       
        // Shapes at or above 600000011 take their effect list straight from config, and the model
        // root moves 52 units up. Lower shapes get effects chosen by mount level.
        if (currentMountShape >= 600000011)
        {
            loadMountIllusionEffect();
            root.transform.localPosition = new Vector3(2, -58, 0);
        }
        else {
            loadAllMountEffect();
        }
        // Rotation, position and scale come from config keys prefixed with the shape id, such as
        // "600000003.angleY"; the position gets an extra 50 on y.
        Dictionary<string, object> hash = MountEvolutionConfig.getConfig();
        mountGo.transform.eulerAngles = new Vector3(JsonUtil.getInt(hash, currentMountShape + ".angleX"), JsonUtil.getInt(hash, currentMountShape + ".angleY"), JsonUtil.getInt(hash, currentMountShape + ".angleZ"));
		mountGo.transform.localPosition = new Vector3(JsonUtil.getInt(hash, currentMountShape + ".posX"), JsonUtil.getInt(hash, currentMountShape + ".posY") + 50, JsonUtil.getInt(hash, currentMountShape + ".posZ"));
        mountGo.transform.localScale = new Vector3(JsonUtil.getFloat(hash, currentMountShape + ".scaleX"), JsonUtil.getFloat(hash, currentMountShape + ".scaleY"), JsonUtil.getFloat(hash, currentMountShape + ".scaleZ"));
        // Resets the animator to action 0 when the model has one.
        if (mountGo.GetComponent<Animator>() != null) mountGo.GetComponent<Animator>().SetInteger("action", 0);
    }

     //坐骑幻化类特效读取
    private void loadMountIllusionEffect() 
    {
        
        // Each config entry is a pair of attach point and effect name; the point is looked up
        // under root_renwu.
        List<object> effectlist = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(),currentMountShape + ".mountPoint") as List<object>;
        for (int i = 0; i < effectlist.Count; i++)
        {
            List<object> effect = effectlist[i] as List<object>;
            string effectPoint = effect[0].ToString();
            string effectName = "GUI_ZQ_" + effect[1];
            string url = UrlManager.ModelPath(effectName, "mounts/effects");
            Transform pointObj = mountGo.transform.Find("root_renwu/" + effectPoint);
            // A missing attach point logs and returns, so the remaining entries in the list are
            // not created either.
            if (pointObj == null)
            {
                DebugManager.LogError(effect[1] + " effect point is not found");
                return;
            }
            UIEffect uiEffect = UICreate.createEffect(pointObj.gameObject, url, 0, 0, 0f, null);
            effect_list.Add(uiEffect.gameObject);
            uiEffect.transform.localEulerAngles = Vector3.zero;
        }
    }

    //坐骑进阶表现
    private void loadAllMountEffect()
    {
        // First level of this shape's effect band, with nine levels per shape. Shape 600000001
        // gives 4, so levels 4 to 6 use mountPoint and levels 7 and up use mountPoint7. Shape
        // 600000002 gives 13.
        int startlvl = (currentMountShape - 600000001) * 9+4;
       
        //移除已有特效
        if (effect_list.Count != 0)
        {
            for (int i = 0; i < effect_list.Count; i++)
            {
                UnityEngine.Object.Destroy(effect_list[i]);
            }
        }

        int currentLevel = MountEquipUtil.mountLvl;
        //等级小于p3
        List<object> effectlist;

        // There are three bands. The first three levels use mountPoint with the listed points
        // inactive. Levels from startlvl+3 up use mountPoint7 with the points active. Lower levels
        // load nothing and disable the listed animators.
        if (currentLevel >= startlvl && currentLevel < startlvl + 3)
        {
            effectlist = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".mountPoint") as List<object>;
            HideMountPoint(false);
            HideAnimator(true);
        }
        else if(currentLevel >= startlvl + 3){
            effectlist = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".mountPoint7") as List<object>;
            HideMountPoint(true);
            HideAnimator(true);
        }else
        {
            effectlist = null;
            HideMountPoint(false);
            HideAnimator(false);
        }
        
        if (effectlist != null)
        {
            for (int i = 0; i < effectlist.Count; i++)
            {
                List<object> effect = effectlist[i] as List<object>;
                string _effectName = effect[1].ToString();
                // Entries with an empty name are skipped. Each other effect loads asynchronously
                // and is attached in loadMountEffect, using the point and name carried in
                // customParam.
                if (_effectName != "")
                {
                    Dictionary<string, string> customParam = new Dictionary<string, string>();
                    customParam["effectName"] = "GUI_ZQ_" + _effectName;
                    customParam["effectPoint"] = effect[0].ToString();
                    string url = UrlManager.ModelPath("GUI_ZQ_" + _effectName, "mounts/effects");
                    LoadManager.getInstance().LoadSceneUnity3d(url, loadMountEffect, customParam, null, null, 2);
                }

            }
        }
    }

    private void HideAnimator(bool is_hide)
    {
        // Config entries are pairs whose second element names a child under the model. The flag is
        // written straight to Animator.enabled, so true turns animation on.
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".animator") != null)
        {
            List<object> hidelist = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".animator") as List<object>;
            for (int y = 0; y < hidelist.Count; y++)
            {
                List<object> hideAnimator = hidelist[y] as List<object>;
                HideAnima((string)hideAnimator[0], (string)hideAnimator[1], is_hide);
            }
        }
    }

    private void HideMountPoint(bool is_hide)
    {
        // Uses the same pair format as the animator list. The flag is used directly as the active
        // state, so true makes the listed children visible.
        if (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".point") != null)
        {
            List<object> hidelist = JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape + ".point") as List<object>;
            for (int y = 0; y < hidelist.Count; y++)
            {
                List<object> hidePoints = hidelist[y] as List<object>;
                HidePoint((string)hidePoints[0], (string)hidePoints[1], is_hide);
            }
        }
    }

    private void HidePoint(string pos, string name, bool is_hide) 
    {
        Transform hobj;
        if (pos == "")
        {
            hobj = mountGo.transform.FindChild(name);
        }
        else
        {
            hobj = mountGo.transform.FindChild(name);
        }

        if (hobj != null) hobj.gameObject.SetActive(is_hide);
    }

    private void HideAnima(string point, string name, bool is_hide)
    {
        Transform hobj;
        if (point == "")
        {
            hobj = mountGo.transform.FindChild(name);
        }
        else
        {
            hobj = mountGo.transform.FindChild(name);
        }
        
        if (hobj != null) hobj.gameObject.GetComponent<Animator>().enabled = is_hide;
    }

    public void loadMountEffect(LoadParam param)
	{
		Dictionary<string,string> customParam = param.customParam as Dictionary<string,string>;
		string effect_point = customParam["effectPoint"];
        string effect_name = customParam["effectName"];
        Transform effect_pos_trans;
        if (effect_point == "")
        {
            effect_pos_trans = mountGo.transform;
        }
		// Stops if no model exists when the effect finishes loading.
		if(mountGo == null)return;
		// "rootLayer" attaches the effect to root_renwu itself; any other point name is a child
		// path below it.
		if(effect_point == "rootLayer")
		{
			effect_pos_trans = mountGo.transform.Find("root_renwu/");
		}else
		{
			effect_pos_trans = mountGo.transform.Find("root_renwu/"+effect_point);
		}
		if(effect_pos_trans == null)
		{
			Debug.Log("找到不坐骑特效挂点："+effect_point);
			return;
		}
		// The asset in the bundle has the same name as the effect, GUI_ZQ_ plus the config name.
		// The clone is kept in effect_list so the next loadAllMountEffect call destroys it.
		GameObject effect_clone = GameObject.Instantiate(param.assetbundle.Load(effect_name, typeof(GameObject))) as GameObject;
		effect_clone.name = effect_name;
		effect_clone.transform.parent = effect_pos_trans;
		effect_clone.transform.localScale = Vector3.one;
		effect_clone.transform.localPosition = Vector3.zero;
		effect_clone.transform.localRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
		effect_list.Add(effect_clone);
		EffectUitl.resetShader(effect_clone.transform,false);
	}

    /// <summary>
    /// 设置模型是否可见
    /// </summary>
    public void setModelVissible(bool v)
    {
        // Hides or shows the model and its effects together, since all of them live under root.
        root.gameObject.SetActive(v);
    }
}
