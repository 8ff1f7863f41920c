/*
 * Builds and runs the first-charge reward window: static atlas sprites, a claim button, a charge
 * button, six reward slots, and 3D weapon and wing models with their effects. OnStart builds the
 * UI, registers FirstChargeMediator and sends "sGetChargeInfo". SetData then fills the slots and
 * the claim button from a Hashtable with "hasAward", "award" and "weapon" entries. When the weapon
 * bundle loads, Frame is registered on the default frame timer and spins the weapon while a press
 * that began on it is dragged. Every effect and model is kept in effectList, and destroy releases
 * the widgets, the mediator and the timer.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;
using System.Collections;


public class FirstChargeWindow : Window
{
	/// <summary>
	/// Registered in OnStart and removed by its MediatorName in destroy.
	/// </summary>
	FirstChargeMediator mediator;
	
	private UIAtlasSimpleBg title;
	private UIAtlasSimpleBg des;
	private UIAtlasSimpleBg lightFrame;
	
	private UIAtlasSimpleBg bg1;
	private UIAtlasSimpleBg bg2;
	
	private UIAtlasSimpleBg lightItem1;
	private UIAtlasSimpleBg lightItem2;
	
	//底座
	private UIAtlasSimpleBg baseBg1;
	private UIAtlasSimpleBg baseBg2;
	
	//光圈
	private UIAtlasSimpleBg light1;
	private UIAtlasSimpleBg light2;
	
	private CustomInlayButton chargeBtn;
	private CustomInlayButton getBtn;
	
	/// <summary>
	/// Last Hashtable passed to SetData; only its "hasAward", "award" and "weapon" keys are read.
	/// </summary>
	private Hashtable data;
	/// <summary>
	/// Set in InitUI, so it points at the most recently built window.
	/// </summary>
	public static FirstChargeWindow instance;
    private CustomInlayButton closeBtn;
    private GameObject weapon;
    private GameObject wing;
    /// <summary>
    /// The six reward slots in creation order. Index 0 is an EquipImage, which SetData relies on
    /// when it gives slot 0 an EquipVO.
    /// </summary>
    private List<ToolImage> imageArr;
	
	#region 特效
	private UIEffect tableEffect;

	/// <summary>
	/// Everything setEffectActive shows or hides together: both table effects, the weapon, the wing
	/// and the slot glow effects.
	/// </summary>
	private List<GameObject> effectList;
	#endregion
    private List<ProtoItem> itemList;
    public FirstChargeWindow()
    {
        // Both lists are indexed by career - 1, so only careers 1 to 3 are valid; career 2, for
        // example, selects "weapon_20004" and "GUI_SC_FS".
        weaponEffectRootList = new List<string>() { "GUI_SC_ZS", "GUI_SC_FS", "GUI_SC_GS" };
        weaponList = new List<string>() { "weapon_10004", "weapon_20004", "weapon_30004" };
        effectList = new List<GameObject>();
		wingEffectList = new List<GameObject>();
    }

	protected override void OnStart()
	{
        setSize(1038, 598);
        imageArr = new List<ToolImage>();
		// The UI is built before the info request goes out, because SetData uses getBtn and
		// imageArr.
		InitUI ();

		mediator = new FirstChargeMediator (this);
		AppFacade.getInstance ().RegisterMediator (mediator);	
		
		//发送获取信息协议
		AppFacade.getInstance().SendNotification("sGetChargeInfo");
	}
	
	private void InitUI()
	{

        instance = this;
		
		// Hides the base window's own close widgets; closeBtn at (1026, -5) takes their place.
		er.gameObject.SetActive(false);
		btnClose.gameObject.SetActive(false);

        closeBtn = UICreate.createCustomInlayButton(content, "closeBtn", "closebtn_up", "closebtn_press", "", 1026, -5, this.OnCloseClick, "MyUISettings", true);
        closeBtn.setDepth(10);
        bg1 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("firstCharge", "bg", "uiatlas"), 230, -256);
        bg2 = UICreate.createUIAtlasSimpleBg(content, UrlManager.ModuleAtlasPath("firstCharge", "bg", "uiatlas"), 780, -256);
        // An x scale of -1 mirrors the bg texture, so bg2 at x 780 pairs with bg1 at x 230 as a
        // symmetric backdrop.
        bg2.SetLocScale(-1, 1, 1);
		title = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "title", "uiatlas"), 505, -5);
		title.depth = 1;
		des = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "des", "uiatlas"), 478, -128);
		des.depth = 1;
		lightFrame = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "lightFrame", "uiatlas"), 505, -313, 345, 225);
		lightFrame.depth = 1;
		lightItem1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "lightItem", "uiatlas"),402,-269);
		lightItem1.depth = 1;
		
		lightItem2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "lightItem", "uiatlas"),502,-269);
		lightItem2.depth = 1;
		
		baseBg1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "base", "uiatlas"), 182, -430);
		baseBg1.depth = 1;
		baseBg2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "base", "uiatlas"), 826, -430);
		baseBg2.depth = 1;
		
		light1 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "light", "uiatlas"), -8, -111);
		light1.depth = 1;
		
		light2 = UICreate.createUIAtlasSimpleBg (content, UrlManager.ModuleAtlasPath ("firstCharge", "light", "uiatlas"), 1020, -111);
		light2.depth = 1;

		//首冲领取
		getBtn = UICreate.createCustomInlayButton (content, "getBtn", "chargeBtn", "chargeBtn", "btn_enabled", 409, -450, this.OnGetClick,"firstCharge", false);	
		getBtn.fontSize = 24;
		getBtn.setText (LanUtil.getValue (100105), true);//领取
		getBtn.setSize(154,54);
		getBtn.setTextEffect (UILabel.Effect.None);
		getBtn.setDepth (1);

		//充值
		chargeBtn = UICreate.createCustomInlayButton (content, "chargeBtn", "chargeBtn", "chargeBtn", "btn_enabled", 591, -450, this.OnChargeClick,"firstCharge", false);	
		chargeBtn.fontSize = 24;
		chargeBtn.setText (LanUtil.getValue (100905), true);//充值
		chargeBtn.setSize(154,54);
		chargeBtn.setTextEffect (UILabel.Effect.None);
		chargeBtn.setDepth (1);
		
		GameObject itemListg = UICreate.createGameObject (content,524,-230,0);
		itemListg.name = "itemList";
		string itemMark = "equipImage";
		string itemName;
		// Lays out 3 columns 100 apart and rows 87 apart using integer division. For i = 4: x =
		// -120 + 100 * (4 % 3) = -20 and y = -39 - (4 / 3) * 87 = -126.
		for (int i = 0; i<6; i++) {
			itemName = LanUtil.StringProfile (new string[] { itemMark, i.ToString () });
			
            GameObject imageGo = UICreate.createGameObject(itemListg, 0, 0, 0);
            ToolImage image;
            // Slot 0 needs EquipImage because SetData assigns it an EquipVO rather than a ToolVO.
            if (i == 0)
            {
                 image = imageGo.AddComponent<EquipImage>();
                image.name = itemName;
            }
            else
            {
                image = imageGo.AddComponent<ToolImage>();
                image.name = itemName;
            }
            image.setLocation(-120 + 100 * (i % 3), -39 - i / 3 * 87, -1);
            image.setPackImageDepth(5);
            image.setSize(PackUtil.packImageWidth, PackUtil.packImageHeight);
            image.cellType = PackUtil.CELL_TYPE_12;
            imageArr.Add(image);
		}
        
		#region 创建特效
		// Both table effects sit at the same x as baseBg1 and baseBg2. The tableEffect field ends
		// up holding only the second one, but both stay in effectList.
		tableEffect = UICreate.createEffect (content, UrlManager.ModelPath ("GUI_shouChong", "effects/weaponEffect"), 182, -410, 0);
		effectList.Add (tableEffect.gameObject);
		tableEffect = UICreate.createEffect (content, UrlManager.ModelPath ("GUI_shouChong", "effects/weaponEffect"), 826, -410, 0);
		effectList.Add (tableEffect.gameObject);
		
		// The role bundle path is built from "u" plus the career number. LoadWeaponComplete then
		// picks the prefab inside it from weaponList.
		LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath("u"+PlayerData.getInstance().data.career,"roles"), LoadWeaponComplete, null, null, null, 2);
		
		LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath("chibang3","roles"), LoadWingComplete, null, null, null, 2);
		#endregion
	}
	
	
	/// <summary>
	/// Instantiates the wing under a "wingModel" holder at (826, -370) above the right base, turned
	/// 180 degrees about Y. It then turns on the animators of CB_01 and CB_02, loads one effect
	/// bundle for each configured attachment point, and releases the wing bundle.
	/// </summary>
	private void LoadWingComplete(LoadParam param) {
		GameObject modelGo = UICreate.createGameObject (this.gameObject,0,0,0);
		modelGo.name = "wingModel";
		modelGo.AddComponent<UILabel>();
		wing = Instantiate(param.assetbundle.Load("chibang3",typeof(GameObject))) as GameObject;
		wing.transform.parent = modelGo.transform;
		wing.transform.localScale = Vector3.one;
		wing.transform.localPosition = new Vector3(826,-370,-200);
		wing.transform.localEulerAngles = new Vector3(0,180);
		
		effectList.Add(wing);
		EffectUitl.resetShader(wing.transform,false);
		
		GameObject go;
		string wingEffectName;
		
		wingEffectName = "";
		go = wing.transform.Find("CB_01").gameObject;
		Animator ma = go.gameObject.GetComponent<Animator>();
		if(go != null && ma != null)
			go.gameObject.GetComponent<Animator>().enabled = true;
		
		go = wing.transform.Find("CB_02").gameObject;
		ma = go.gameObject.GetComponent<Animator>();
		if(go != null && ma != null)
			go.gameObject.GetComponent<Animator>().enabled = true;
		
		// Clears the list before new effects are added, so a repeated wing load starts from an
		// empty list.
		wingEffectList.Clear();
		// Each entry under key 1 of the wing config is a pair [effect name, attachment point
		// name].
		List<object> list = JsonUtil.getMiniObject(WingConfig.getConfig(),1+".effectAndPoint") as List<object>;
		for(int i =0;i<list.Count;i++)
		{
			List<object> mList = list[i] as List<object>;
			wingEffectName = mList[0].ToString();
			// The "GUI_" prefix is part of both the bundle path and the prefab name that
			// loadWingEffect loads and uses as the child name.
			wingEffectName = "GUI_"+wingEffectName;
			if(wingEffectName!="")
			{
				Dictionary<string,string> wingPartChangeDic = new Dictionary<string, string>();
				wingPartChangeDic["effectName"] = wingEffectName;
				wingPartChangeDic["effectPoint"] = mList[1].ToString();
				string url = UrlManager.ModelPath(wingEffectName, "effects/wingEffect");
				// The dictionary travels as customParam, so loadWingEffect knows which point and
				// prefab this bundle belongs to.
				LoadManager.getInstance().LoadSceneUnity3d(url, loadWingEffect, wingPartChangeDic, null, null, 2);
			}
		}
		
		LoadManager.getInstance().removeResource (param.url, false);
	}
	
	
	/// <summary>
	/// Attaches one wing effect at its named point. If the wing or the point is missing it returns.
	/// If a child with the effect's name already exists, it only reactivates it, so a repeated load
	/// adds no duplicate. Otherwise it instantiates the prefab at the point's origin.
	/// </summary>
	private void loadWingEffect(LoadParam param)
	{	
		Dictionary<string,string> wingPartChangeDic = param.customParam as Dictionary<string, string>;
		string effectPoint = wingPartChangeDic["effectPoint"];
		string effectName = wingPartChangeDic["effectName"];
		Transform pointTransform=null;
		if(wing!=null)
			pointTransform = wing.transform.Find(effectPoint);
		else
			Debug.Log("wingObj is null");
		if(pointTransform==null)
			return;
		Transform wingPartTransform = pointTransform.Find(effectName);
		if(wingPartTransform!=null)
		{
			wingPartTransform.gameObject.SetActive(true);
			return;
		}
		
		GameObject wingPartObj = Instantiate(param.assetbundle.Load(effectName, typeof(GameObject))) as GameObject;
		wingPartObj.name = effectName;
		wingPartObj.transform.parent = pointTransform;
		wingPartObj.gameObject.SetActive(true);
		wingPartObj.transform.localScale = Vector3.one;
		wingPartObj.transform.localPosition = Vector3.zero;
		wingPartObj.transform.localRotation = new Quaternion(0,0,0,0);
		
		wingEffectList.Add(wingPartObj);
		EffectUitl.resetShader(wingPartObj.transform,false);
		LoadManager.getInstance().removeResource (param.url, false);
	}

	/// <summary>
	/// Instantiates the career's weapon under a "weaponModel" holder with a trigger collider, then
	/// sets scale, position and tilt per career. It wires a click to the item detail, starts Frame,
	/// and requests the weapon effect.
	/// </summary>
	private void LoadWeaponComplete(LoadParam param) {
		GameObject modelGo = UICreate.createGameObject (this.gameObject,0,0,0);
		// RayControl matches this exact name, so renaming the holder disables drag rotation.
		modelGo.name = "weaponModel";	
		modelGo.AddComponent<UILabel>();
        // A career outside 1 to 3 makes this index throw.
        weapon = Instantiate(param.assetbundle.Load(weaponList[PlayerData.getInstance().data.career-1], typeof(GameObject))) as GameObject;
		weapon.transform.parent = modelGo.transform;

        weapon.transform.localPosition = Vector3.zero;
		
		// This collider is what RayControl's raycast hits. Its default center and size are
		// replaced for career 2.
		BoxCollider box = NGUITools.AddWidgetCollider(modelGo);
		box.isTrigger = true;
		box.center = new Vector3(-100, 0);
		box.size = new Vector3(300, 150);
		
		effectList.Add (weapon);
        // The tilt goes on the holder and the weapon itself stays at zero rotation, so Frame can
        // spin the weapon about its own X axis without losing the tilt.
        switch (PlayerData.getInstance().data.career)
        {
            case 1:
                weapon.transform.localScale = 1.8f * Vector3.one;
                modelGo.transform.localPosition = new Vector3(208, -322, -100);
                modelGo.transform.localEulerAngles = new Vector3(0, 0, -65);
                weapon.transform.localEulerAngles = Vector3.zero;
                break;
            case 2:
                weapon.transform.localScale = 3.5f * Vector3.one;
                weapon.transform.localEulerAngles = Vector3.zero;
                modelGo.transform.localPosition = new Vector3(175, -300, -100);
                modelGo.transform.localEulerAngles = new Vector3(0, -180, -120);
                box.center = new Vector3(0, 0);
                box.size = new Vector3(400, 150);
               
                break;
            case 3:
                weapon.transform.localScale = 2.8f * Vector3.one;
                modelGo.transform.localPosition = new Vector3(160, -315, -100);
                weapon.transform.localEulerAngles = new Vector3(0, 0, 0);
                modelGo.transform.localEulerAngles = new Vector3(0, 0, 115);
                break;
                
        }
        UIEventListener listener = modelGo.AddComponent<UIEventListener>();
        listener.onClick = OnWeaponClick;
		EffectUitl.resetShader (weapon.transform, false);

        // Frame runs on the default frame timer until destroy removes it.
        FrameTimerManager.getInstance("default").add(0,0,Frame);
        // Called only after the weapon exists, because setWeaponEffect reads weapon's children.
        setWeaponEffect();
	}

    /// <summary>
    /// Casts a ray up to 100 units from the UI camera through the pointer. hitPlayer becomes true
    /// only when the first collider hit belongs to "weaponModel". If the ray hits nothing,
    /// hitPlayer keeps its previous value.
    /// </summary>
    private void RayControl()
    {
        if (UICamera.mainCamera != null)
        {
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 100) == true)
            {
                if (hit.collider != null && hit.collider.transform.name == "weaponModel")
                {
                    hitPlayer = true;
                }
                else
                {
                    hitPlayer = false;
                }
            }
        }
    }
    /// <summary>
    /// Set by RayControl; gates rotation in Frame.
    /// </summary>
    bool hitPlayer;
    float newx;
    /// <summary>
    /// Weapon X rotation in degrees, kept in 0..360.
    /// </summary>
    int rotationX = 0;
    RaycastHit hit;
    Touch tTouch;
    private List<string> weaponEffectRootList;
    private string weaponEffectRoot;
    private EquipVO equip;
    private string id;
    private int intensifyLevel;
    private List<string> weaponList;
    private List<GameObject> wingEffectList;
    /// <summary>
    /// Rotates the weapon 5 degrees per frame of drag, no matter how far the pointer moves. Touch
    /// and mouse are handled separately. Dragging left adds 5 and dragging right subtracts 5.
    /// </summary>
    private void Frame()
    {
        if (Input.touchCount > 0)
        {
            tTouch = Input.GetTouch(0);
            if (tTouch.phase == TouchPhase.Began)
            {
                RayControl();
            }
            else if (hitPlayer && tTouch.phase == TouchPhase.Moved)
            {
                newx = tTouch.deltaPosition.x;
                if (newx < 0)
                {
                    rotationX += 5;
                    // Wrap example: from 360, adding 5 gives 365, which resets to 0. From 0,
                    // subtracting 5 gives -5, which jumps to 360.
                    if (rotationX > 360)
                    {
                        rotationX = 0;
                    }
                }
                else if (newx > 0)
                {
                    rotationX -= 5;
                    if (rotationX < 0)
                    {
                        rotationX = 360;
                    }
                }
                weapon.transform.localEulerAngles = new Vector3(rotationX, 0, 0);
            }
            else if (hitPlayer && tTouch.phase==TouchPhase.Ended)
            {
                // Only touches clear hitPlayer on release. For the mouse, the next button press
                // runs RayControl again.
                hitPlayer = false;
            }
        }
        if (Input.GetMouseButtonDown(0))
            RayControl();
        if (hitPlayer && Input.GetMouseButton(0))
        { 
            // Positive when the mouse moves right, so the mouse turns the weapon the same way a
            // touch drag does.
            var axis = Input.GetAxis("Mouse X");
            if(axis>0)
            {
                rotationX -= 5;
                if (rotationX < 0)
                   rotationX = 360;
            }
            else if(axis<0)
            {
                rotationX += 5;
                if (rotationX > 360)
                    rotationX = 0;
            }
            weapon.transform.localEulerAngles = new Vector3(rotationX, 0, 0);
        }
    }

    /// <summary>
    /// Uses id and intensifyLevel captured in SetData, so the detail reflects the last "weapon"
    /// entry received.
    /// </summary>
    private void OnWeaponClick(GameObject go)
    {
        EquipVO e = new EquipVO();
        e = e.getInstanceEquipVo(e, id);
        e.intensifyLevel = intensifyLevel;
        ItemDetailUtil.openDetail(PackUtil.CELL_TYPE_12, e);
    }

    private void OnCloseClick(GameObject go)
    {
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, 2));
    }

    /// <summary>
    /// Enables the claim button when "hasAward" is nonzero and stores the weapon's id and index for
    /// OnWeaponClick. It fills at most six slots from "award": slot 0 gets an EquipVO, the others
    /// get a ToolVO with amount and bind, and slots 0 and 1 get a gold glow effect.
    /// </summary>
    public void SetData(object v)
    {
        data = v as Hashtable;
        // A missing "hasAward" converts from null to 0, which disables the button.
        getBtn.setEnable(!(Convert.ToInt32(data["hasAward"]) == 0));

        itemList = data["award"] as List<Proto.ProtoItem>;
        Proto.ProtoItem weaponInfo = data["weapon"] as ProtoItem;
        id = weaponInfo.id.ToString();
        intensifyLevel = weaponInfo.index;
        // Items beyond the sixth are ignored, and slots past the list's end stay unchanged. Every
        // call creates new glow effects and adds them to effectList.
        for (int i = 0; i < itemList.Count; i++)
        {
            UIEffect effect;
            if (i >= 6)
                break;
            if (i == 0)
            {
                EquipVO e = new EquipVO();
                e = e.getInstanceEquipVo(e, itemList[i].id.ToString());
                e.bind = itemList[i].bind;
                imageArr[0].Value = e;
               effect = UICreate.createEffect(imageArr[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
                effectList.Add(effect.gameObject);
            }
            else
            {

                ToolVO t = MoreUtil.getVoById(itemList[i].id.ToString());

                t.counts = itemList[i].amount;
                t.bind = itemList[i].bind;
                imageArr[i].Value = t;

                if (i == 1)
                {
                    effect = UICreate.createEffect(imageArr[i].gameObject, UrlManager.ModelPath("GUI_qianghua_gold", "effects/equipEffect"), 0, 0, 0);
                    effectList.Add(effect.gameObject);
                }
            }


        }
    }

    /// <summary>
    /// Loads the career's effect bundle only when the weapon has no child of that name yet. The
    /// name is passed as customParam.
    /// </summary>
    private void setWeaponEffect()
    {
        weaponEffectRoot = weaponEffectRootList[PlayerData.getInstance().data.career - 1];
        if (weapon.transform.FindChild(weaponEffectRoot) == null)
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(weaponEffectRoot, "effects/weaponEffect"), initWeaponEffectRoot, weaponEffectRoot, null, null, 2);
        }
    }

    /// <summary>
    /// Instantiates the effect prefab named by customParam and gives it the same name, so
    /// setWeaponEffect's child check finds it next time. Parenting it to the weapon makes it spin
    /// with the weapon. Career 1 is scaled to 0.85; the others keep scale 1.
    /// </summary>
    private void initWeaponEffectRoot(LoadParam param)
    {
        if (weapon == null)
            return;
        GameObject weaponEffect = Instantiate(param.assetbundle.Load(param.customParam.ToString(), typeof(GameObject))) as GameObject;
        weaponEffect.name = param.customParam.ToString();
        weaponEffect.transform.parent = weapon.transform;

        switch (PlayerData.getInstance().data.career)
        {
            case 1:
                weaponEffect.transform.localScale = 0.85f * Vector3.one;
                weaponEffect.transform.localPosition = Vector3.zero;
                weaponEffect.transform.localEulerAngles = Vector3.zero;
                break;
            case 2:
                weaponEffect.transform.localScale = 1 * Vector3.one;
                weaponEffect.transform.localPosition = Vector3.zero;
                weaponEffect.transform.localEulerAngles = Vector3.zero;
                break;
            case 3:
                weaponEffect.transform.localScale = 1 * Vector3.one;
                weaponEffect.transform.localPosition = Vector3.zero;
                weaponEffect.transform.localEulerAngles = Vector3.zero;
                break;
        }
        EffectUitl.resetShader(weaponEffect.transform, false);
    }

    /// <summary>
    /// 领取充值
    /// </summary>
    /// <param name="go"></param>
    void OnGetClick(GameObject go)
    {
		AppFacade.getInstance().SendNotification("sGetChargeAward");
    }

    /// <summary>
    /// 打开充值面板
    /// </summary>
    /// <param name="go"></param>
    void OnChargeClick(GameObject go)
    {
        // The charge window opens only when MainWinUtil.isOpenCharge is set; otherwise text 102219
        // is shown as an alert.
        if (MainWinUtil.isOpenCharge)
        {
            AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("PayWindow", 0, 0));
        }
        else
        {
            OperateAlert.getInstance().show(LanUtil.getValue(102219));

        }
        
    }
    /// <summary>
    /// 销毁
    /// </summary>
	public override void destroy()
	{
		if(title != null)
		{
			title.Clean();
			title		= null;
		}
		
		if(des != null)
		{
			des.Clean();
			des			= null;
		}
		
		if(lightFrame != null)
		{
			lightFrame.Clean();
			lightFrame	= null;
		}
		
		if(lightItem1 != null)
		{
			lightItem1.Clean();
			lightItem1		= null;
		}
		
		if(lightItem2 != null)
		{
			lightItem2.Clean();
			lightItem2	= null;
		}
		
		if(light1 != null)
		{
			light1.Clean();
			light1	= null;
		}
		
		if(light2 != null)
		{
			light2.Clean();
			light2	= null;
		}
		
		if(baseBg1 != null)
		{
			baseBg1.Clean();
			baseBg1		= null;
		}
		
		if(baseBg2 != null)
		{
			baseBg2.Clean();
			baseBg2		= null;
		}
		
		if(chargeBtn != null)
		{
			chargeBtn.dispose();
			chargeBtn	= null;
		}
		
		if(getBtn != null)
		{
			getBtn.dispose();
			getBtn		= null;
		}
        if (closeBtn != null)
        {
            closeBtn.dispose();
            closeBtn = null;
        }
        if (imageArr != null && imageArr.Count > 0)
        {

            ToolImage item;
            int j = imageArr.Count;
            for (int i = 0; i < j; i++)
            {
                item = imageArr[i];
                item.Clean();
                // Object.Destroy on a component removes the ToolImage component, not its
                // GameObject.
                UnityEngine.Object.Destroy(item);
            }

            imageArr.Clear();
            imageArr = null;
        }

        if (bg1 != null)
        {
            bg1.Clean();
            bg1 = null;
        }
        if (bg2 != null)
        {
            bg2.Clean();
            bg2 = null;
        }
		
		base.destroy ();

		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);	
        FrameTimerManager.getInstance("default").remove(Frame);
        LoadManager.getInstance().removeResource(UrlManager.ModelPath("firstCharge", "uiatlas"), false);
    }

	
	/// <summary>
	/// `if (getBtn)` uses Unity's object truth test, so a destroyed button is skipped. It then
	/// sends the same "menuOpen" notification as the close button.
	/// </summary>
	internal void rGetAward()
	{
		if (getBtn)
			getBtn.setEnable (false);
        AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("FirstCharge", 0, 2));
	}

    /// <summary>
    /// Toggles every object collected in effectList, including the slot glows added by SetData.
    /// </summary>
    public void setEffectActive(bool active)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            effectList[i].SetActive(active);
        }
    }

    /// <summary>
    /// Requests the info again, so a fresh SetData can refresh the claim button.
    /// </summary>
    public void updateGold()
    {
        AppFacade.getInstance().SendNotification("sGetChargeInfo");
    }
}
