/*
 * Shows the mount screen and lets the player browse mount shapes, choose or ride one, and evolve
 * the mount. createChildren reads the evolution config into objData and the two shape lists, and
 * builds every widget. setData receives a MountInfoVO and fills the labels, feathers and model
 * from the config entry for its grade. Player actions go out as AppFacade notifications. Results
 * come back through rSitOnMount, rGetOffMount, rHuanxing, setPanelMoney and returnEvolution.
 * Models and effects load asynchronously, and each callback checks currentMountShape, which the
 * arrows, setData and loadBodyComplete all share. After a successful evolution, a chain of Invoke
 * calls and a frame timer plays the feather, fly and upgrade effects. dispose cancels that chain
 * and releases the loaded resources.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using AssemblyCSharp;
using Proto;

/**
 * 坐骑面板
 */
public class MountPanel : MonoBehaviour, ITabbed
{

	/// <summary>
	/// Item ID needed for the current grade, read in setData. It stays -1 until the first setData.
	/// A value of 0 makes onEvolutionHandler report full evolution, and onBoxChange acts only when
	/// the value is above 0.
	/// </summary>
	private int needID = -1;
	/// <summary>
	/// Quantity of needID that the current grade asks for. It comes from the grade's
	/// "needDanMedicine" entry.
	/// </summary>
	private int needCount = 0;
	/// <summary>
	/// Shape ID being browsed and shown. A value of 0 means nothing is selected yet: setData then
	/// adopts the server's shape, and loadBodyComplete and loadMountEffect discard what they
	/// receive.
	/// </summary>
	private int currentMountShape = 0;
	/// <summary>
	/// Highest shape the current grade has unlocked, computed in setData. A browsed shape with a
	/// larger ID is drawn gray (loadBodyComplete), and changeHX restricts riding it.
	/// </summary>
	private int trueMountShape = 0;
	private int currentUseMountShape = 0;//正在使用坐骑的外形
	
	private CustomInlayButton leftBtn;
	private CustomInlayButton rightBtn;
	private Button phantomTypeBtn;
	private Button sitOrOffBtn;
	private Button mountEvolutionBtn;
	private UILabel mountNameLab;
	private UILabel needDesLab;
	private UILabel succDesLab;
	private UILabel errorLab;
	private CheckBox autoBuyLab;
	private UILabel consumeYBLab;
	/// <summary>
	/// Filled pairwise with mountModelLvlList: the same index gives a shape ID and the grade at
	/// which that shape unlocks.
	/// </summary>
	private List<int> mountModelList = new List<int>();//注意：坐骑的形象是通过MountEvolutionConfig.getConfig().mount.mountShapeID配置
	private List<int> mountModelLvlList = new List<int>();
	private UILabel mountLvlLab;
	private MoneyLabel moneylab;
	private MoneyLabel copperLab;
	private GameObject content;
	private GameObject imgConteng;
	private List<UILabel> currProList = new List<UILabel>();
	private List<UILabel> nextProList = new List<UILabel>();
	/// <summary>
	/// Eight attribute-name prefixes, one for each attribute row, read at the same index as
	/// currProList in setData.
	/// </summary>
	private string[] proList = new string[]{LanUtil.getValue("104901"),LanUtil.getValue("104902"),LanUtil.getValue("104903"),LanUtil.getValue("104904"),LanUtil.getValue("104905"),LanUtil.getValue("104906"),LanUtil.getValue("104907"),LanUtil.getValue("104908")};
	private UILabel moneyCost;
	private UISprite bgs;
	private UISprite bgs1;
	private groupSprite bgs2;
	private UIAtlasSimpleBg bgs3;
	private List<UIAtlasSimpleBg> featherList;
	private GameObject mountGo;
	private GameObject effectGo;
	private GameObject effectGo2;
	
	private Dictionary<string, object> objData;
	private MountInfoVO currentMountInfo;
	private UILabel currentPro;
	private UILabel nextPro;
	/// <summary>
	/// Number of entries in mount.mountShapeLvl. It bounds the unlock search in setData.
	/// </summary>
	private int mountModelNum;
	/// <summary>
	/// InitEffect returns at once until createChildren has set this flag.
	/// </summary>
	private bool iscreatedOver = false;
	private bool isWaiting = false;
	
	/// <summary>
	/// The config "index" of the current grade, which is the number of lit feathers. playEffect
	/// turns it into an x position.
	/// </summary>
	private int currentLightPointX = 0;
	
	private List<string> flyEffectName = new List<string>();
	/// <summary>
	/// Upper bound for browsing in onChangeModelHandler: the index can reach count - 1 (9 with the
	/// value 10).
	/// </summary>
	private int count = 10;//配置坐骑形象的数量
	/// <summary>
	/// Any shape ID above this is clamped to it before its model is loaded or its config is read.
	/// </summary>
	private int lastId = 600000010;//防止配置最后一个坐骑形象，此坐骑不存在
	/// <summary>
	/// Throttle for the evolve button. onEvolutionHandler clears it, and ActiveClick or
	/// returnEvolution sets it again.
	/// </summary>
	private bool isCanClick = true;
	/// <summary>
	/// Set by setData. setMoneyLabel does nothing until then, because needID and currentMountInfo
	/// are not filled before.
	/// </summary>
	private bool isSetDataYet = false;
	
	private GameObject lightenEffectGo;
	private GameObject flyEffectGo;
	private GameObject updateEffcetGo;
	private GameObject buttonEffectGo;
	private UISprite proBg;
	private UISprite proBg2;
	private UILabel currentProLabel;
	private UILabel nextProLabel;
	
	private PetMaterialPanel clickDescPanel;
	private UILabel lblTip;
	
	private GameObject effect_light_one, effect_light_two;
	/// <summary>
	/// Last cost message passed to setPanelMoney. A positive need_gold makes onEvolutionHandler ask
	/// for confirmation.
	/// </summary>
	private Proto51400152 needMoney;
	/// <summary>
	/// Model URLs requested so far, each recorded once, so that dispose can release them. It is
	/// null after dispose, and setModelData then returns at once.
	/// </summary>
	private List<string> modelUrlList = new List<string>();

	/// <summary>
	/// Copy of the grade from the last setData. loadAllMountEffect compares it with the shape's
	/// effect thresholds.
	/// </summary>
	private int current_mount_grade = 0;
	/// <summary>
	/// Grade from a successful evolution that matches an unlock grade. delaySetModel reads it 0.4 s
	/// later.
	/// </summary>
	private int tempFlag = 0;
	
	public void init()
	{
		
	}
	
	/// <summary>
	/// Unity calls this once when the component starts, and the whole panel is built here.
	/// </summary>
	void Start()
	{
		this.name = "MountPanel";
		
		createChildren();
	}
	
	/// <summary>
	/// Order matters here: objData must be loaded before the shape lists read from it.
	/// iscreatedOver must be set before InitEffect, or InitEffect returns without requesting data.
	/// </summary>
	protected void createChildren()
	{
		isCanClick = true;
		
		objData = MountEvolutionConfig.getConfig();
		currentMountInfo = new MountInfoVO();
		
		// content holds the controls. imgConteng sits 0.1 deeper in z and holds the rows, feathers
		// and backgrounds.
		content = UICreate.createGameObject(this.gameObject, 0, 0, 0);
		content.transform.localPosition = Vector3.zero;
		
		imgConteng = UICreate.createGameObject(this.gameObject, 0, 0, 0);
		imgConteng.transform.localPosition = new Vector3(0,0,0.1f);
		featherList = new List<UIAtlasSimpleBg>();
		//================================确认自动购买文字==========	
		lblTip = UICreate.createLabel(content, "长按按钮可连续点击", 412, -534, 100, 30, 20);
		//==========================top start=============================
		//------------------------left start-------------------------------
		leftBtn = UICreate.createCustomInlayButton(content, "leftBtn", "arrow", "arrow", "arrow", 625, -236, onChangeModelHandler, "MyUISettings",true);
		leftBtn.setDepth(2);
		
		// Both arrows call onChangeModelHandler, which tells them apart by their GameObject names
		// "leftBtn" and "rightBtn". A negative x scale mirrors the shared arrow sprite.
		rightBtn = UICreate.createCustomInlayButton(content, "rightBtn", "arrow", "arrow", "arrow", 65, -236, onChangeModelHandler, "MyUISettings",true);
		rightBtn.setScale(new Vector3(-1f,1f,1f));
		rightBtn.setDepth(2);
		
		//------------------------left end-------------------------------
		//--------------------------right start--------------------------
		
		phantomTypeBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		phantomTypeBtn.setText(LanUtil.getValue("104909"));
		phantomTypeBtn.setLocation(115,-375,-10);
		phantomTypeBtn.setSize(125,54);
		phantomTypeBtn.name = "phantomTypeBtn";
		phantomTypeBtn.onClick = onPhantomTypeHandler;
		phantomTypeBtn.setDepth(2);
		
		sitOrOffBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		sitOrOffBtn.setText(LanUtil.getValue("104910"));
		sitOrOffBtn.setLocation(575,-375,-10);
		sitOrOffBtn.setSize(125,54);
		sitOrOffBtn.name = "sitOrOffBtn";
		sitOrOffBtn.onClick = onSitOrOffHandler;
		sitOrOffBtn.setDepth(2);
		
		
		mountEvolutionBtn = UICreate.createButton(content, "button", 0, 0, 125, 54, 22);
		mountEvolutionBtn.setText(LanUtil.getValue("104911"));
		mountEvolutionBtn.setLocation(895,-520,-10);
		mountEvolutionBtn.setSize(125,54);
		mountEvolutionBtn.name = "mountEvolutionBtn";
		mountEvolutionBtn.onClick = onEvolutionHandler;
		// With isCanContinueClick set, holding the button repeats the click. onEvolutionHandler
		// stops the repeat when no request was sent.
		mountEvolutionBtn.isCanContinueClick = true;
		
		mountNameLab = UICreate.createColorLabel(content, LanUtil.getValue("104912"), 0, 0, 100, 30, 20);
		mountNameLab.pivot = UIWidget.Pivot.TopLeft;
		mountNameLab.transform.localPosition = new Vector3(188,-80,0);
		mountNameLab.name = "mountNameLab";
		
		needDesLab = UICreate.createLabel(content, LanUtil.getValue("104913"), 0, 0, 100, 30, 20);
		needDesLab.pivot = UIWidget.Pivot.TopLeft;
		needDesLab.transform.localPosition = new Vector3(50,-490,0);
		needDesLab.name = "needDesLab";
		needDesLab.effectStyle = UILabel.Effect.None;
		
		succDesLab = UICreate.createLabel(content, LanUtil.getValue("104914"), 0, 0, 100, 30, 20);
		succDesLab.pivot = UIWidget.Pivot.Center;
		succDesLab.transform.localPosition = new Vector3(500,-500,0);
		succDesLab.name = "succDesLab";
		succDesLab.effectStyle = UILabel.Effect.None;
		
		errorLab = UICreate.createLabel(content, LanUtil.getValue("104915"), 0, 0, 100, 30, 20);
		errorLab.pivot = UIWidget.Pivot.Top;
		errorLab.depth = 4;
		errorLab.transform.localPosition = new Vector3(355,-385,0);
		errorLab.name = "errorLab";
		
		autoBuyLab = UICreate.createCheckBox(content, "checkbox", 0, 0);
		autoBuyLab.setText("[252922]"+LanUtil.getValue("104916")+"[-]");
		autoBuyLab.transform.localPosition = new Vector3(60, -535, 0);
		// setData shows the checkbox again for any grade other than 90.
		autoBuyLab.gameObject.SetActive(false);//隐藏自动购买
		autoBuyLab.onStateChange = onBoxChange;
		autoBuyLab.name = "autoBuyLab";
		autoBuyLab.setLabelEffect(UILabel.Effect.None);
		
		moneyCost = UICreate.createLabel(content, "[252922]"+LanUtil.getValue("104917")+"[-]", 0, 0, 100, 30, 20);
		moneyCost.transform.localPosition = new Vector3(340,-535,0);
		moneyCost.name = "moneyCost";
		moneyCost.effectStyle = UILabel.Effect.None;
		
		moneylab = UICreate.createMoneyLabel(content, 3, 400, -535,-0.01f);
		moneylab.setLabelColor(Color.white);
		moneyCost.gameObject.SetActive(false);
		moneylab.name = "moneylab";
		moneylab.setLabelEffct(UILabel.Effect.None);
		
		copperLab = UICreate.createMoneyLabel(content, 0, 600, -535,-0.01f);
		// The x position is the center of succDesLab plus half its width plus 45. It is computed
		// once here, so later text changes in succDesLab do not move it.
		copperLab.transform.localPosition = new Vector3(succDesLab.transform.localPosition.x + succDesLab.width / 2 + 45, -500, 0);
		copperLab.setLabelColor(Color.white);
		copperLab.setLabelEffct(UILabel.Effect.None);
		copperLab.name = "copperLab";
		
		mountLvlLab = UICreate.createColorLabel(content,LanUtil.getValue("104918"), 0, 0, 100, 30, 20);
		mountLvlLab.pivot = UIWidget.Pivot.TopLeft;
		mountLvlLab.transform.localPosition = new Vector3(317,-80,0);
		mountLvlLab.name = "mountLvlLab";
		
		proBg = UICreate.createUISprite(this.gameObject,"titleBg6", 815, -95, null, null);
		proBg.SetDimensions(315, 35);
		proBg.depth = 1;
		proBg.name = "proBg";
		
		proBg2 = UICreate.createUISprite(this.gameObject,"defaultBaseboard3", 815, -260, null, null);
		proBg2.SetDimensions(284, 292);
		proBg2.depth = 1;
		proBg2.name = "proBg2";
		
		currentProLabel = UICreate.createLabel(this.gameObject,LanUtil.getValue("104919"), 700, -93, 100, 30, 20);
		nextProLabel = UICreate.createLabel(this.gameObject,LanUtil.getValue("104920"), 855, -93, 100, 30, 20);
		currentProLabel.name = "currentProLabel";
		nextProLabel.name = "nextProLabel";
		currentProLabel.effectStyle = UILabel.Effect.Outline;
		currentProLabel.effectColor = new Color32(147,  45,  205, 255);
		nextProLabel.effectStyle = UILabel.Effect.Outline;
		nextProLabel.effectColor = new Color32(147,  45,  205, 255);
		
		// Eight rows spaced 37 apart: row 0 at y = -125 and row 7 at y = -384, each with a
		// separator 28 below its top. currentPro and nextPro are reassigned on every pass, so
		// afterwards only the lists reach all rows.
		for(int i=0; i<8; i++)
		{
			currentPro = UICreate.createLabel(imgConteng,"label", 0, 0, 100, 30, 20);
			currentPro.pivot = UIWidget.Pivot.TopLeft;
			currentPro.transform.localPosition = new Vector3(680,-125 - 37 * i, 0);
			nextPro = UICreate.createLabel(imgConteng, "label", 0, 0, 100, 30, 20);
			nextPro.pivot = UIWidget.Pivot.TopLeft;
			nextPro.transform.localPosition = new Vector3(870, -125- 37 * i, 0);
			UISprite proline = UICreate.createUISprite(imgConteng,"cutoffRule",815,-153- 37 * i, null, null);
			proline.SetDimensions(280, 2);
			proline.depth = 2;
			//======================
			nextProList.Add(nextPro);
			currProList.Add(currentPro);
		}
		// Nine feather icons at x = 100*i + 80, from 80 to 880. Icons 3 and 6 use their own
		// atlases and get a BoxCollider that opens ClickTip.
		for(int i=0; i<9; i++)
		{
			string resourceName = "zuoqi";
			if(i==3) resourceName = "zuoqi4";
			else if(i==6) resourceName = "zuoqi7";
			
			UIAtlasSimpleBg atlas = UICreate.createUIAtlasSimpleBg(imgConteng,UrlManager.ModuleAtlasPath("mount",resourceName,"uiatlas"),100*i+80,-455,58,51,0);
			atlas.name = "hello";
			atlas.setDepth(1);
			if(i==3)
			{
				atlas.SetDimensions(47,48);
				BoxCollider collider = atlas.gameObject.AddComponent<BoxCollider>();
				
				collider.size = new Vector2(66,60);
				UIEventListener.Get(atlas.gameObject).onClick = ClickTip;
				
			}
			else if(i==6)
			{
				atlas.SetDimensions(61,51);
				BoxCollider collider = atlas.gameObject.AddComponent<BoxCollider>();
				
				collider.size = new Vector2(66,60) ;
				UIEventListener.Get(atlas.gameObject).onClick = ClickTip;
				
				
			}
			
			featherList.Add(atlas);
		}
		
		// The count comes from mountShapeLvl alone, and both lists are read at the same index i.
		mountModelNum = (JsonUtil.getMiniObject(objData, "mount.mountShapeLvl") as List<object>).Count;
		for(int i=0; i<mountModelNum; i++)
		{
			mountModelList.Add(JsonUtil.getInt(objData, "mount.mountShapeID."+i));
			mountModelLvlList.Add(JsonUtil.getInt(objData, "mount.mountShapeLvl."+i));
		}
		//========================mid start================================
		
		bgs = UICreate.createUISprite(imgConteng,"defaultBaseboard1", 410, -205, null, null);
		bgs.SetDimensions(750,313);
		// The large base board is created but hidden.
		bgs.gameObject.SetActive(false);
		
		bgs1 = UICreate.createUISprite(imgConteng,"defaultBoard3", 345, -245, null, null);
		bgs1.SetDimensions(618,343);
		bgs1.depth = 1;
		
		bgs2 = UICreate.creategroupSprite(imgConteng,"defaultBaseboard1",815,-245,303,341,1,2,32,25,null);
		bgs2.depth = 0;
		
		bgs3 = UICreate.createUIAtlasSimpleBg(imgConteng,UrlManager.ModuleAtlasPath("mount","floor","uiatlas"),350,-336,306,104,0);
		bgs3.depth = 2;
		
		
		// The material description widget lives on this same GameObject, and dispose calls its
		// dispose.
		clickDescPanel = this.gameObject.AddComponent<PetMaterialPanel>();
		clickDescPanel.setType(1);
		clickDescPanel.setVPositon(new Vector3(690, -526, 0));
		clickDescPanel.setColor(Color.white);
		clickDescPanel.setUnderLine(true);
		clickDescPanel.setEffectStyle(UILabel.Effect.Outline);
		clickDescPanel.setGradient(Color.white, new Color(194f / 255f, 152f / 255f, 201f / 255f));
		clickDescPanel.setEffectColor(new Color(109f / 255f, 2f / 255f, 91f / 255f));
		clickDescPanel.name = "clickDescPanel";
		
		iscreatedOver = true;
		// Five point-motion effect names. InitEffect loads only index 2, and dispose releases
		// every name in the list.
		flyEffectName.Add("GUI_greenPointMotion");
		flyEffectName.Add("GUI_bluePointMotion");
		flyEffectName.Add("GUI_purplePointMotion");
		flyEffectName.Add("GUI_orangePointMotion");
		flyEffectName.Add("GUI_redPointMotion");
		
		isPlayingEffect = false;
		InitEffect();
		// check runs every second, starting one second from now.
		InvokeRepeating("check", 1.0f, 1.0f);
	}
	
	/// <summary>
	/// Hides the mount model whenever ModuleConfig returns a module for "achievement", and shows it
	/// otherwise.
	/// </summary>
	private void check()
	{
		if(this.mountGo != null)
		{
			if(ModuleConfig.getInstance().getModule("achievement", false) == null)
			{
				this.mountGo.SetActive(true);
			}
			else
			{
				this.mountGo.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Click handler for feather icons 3 and 6. It opens a fixed localized tip of 276 by 152.
	/// </summary>
	public void ClickTip(GameObject go)
	{
		TipsPanel.getInstance().ShowWindow(LanUtil.getValue(110344), " ", 276, 152, 18, 0, 0, true);
	}
	
	/// <summary>
	/// Sends "sGetMountInfo" and loads six effect bundles. The loads happen only while
	/// updateEffcetGo is null, so a second call before dispose sends the request without reloading
	/// them.
	/// </summary>
	public void InitEffect()
	{
		if(!iscreatedOver)
		    return;
		AppFacade.getInstance().SendNotification("sGetMountInfo");
		
		if(mountGo != null && mountGo.GetComponent<Animator>() != null)
			mountGo.GetComponent<Animator>().SetInteger("action", 0);//是否激活时候播放动作效果
			
		//===========================================
		if(updateEffcetGo == null)
		{
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath(flyEffectName[2], "effects/petMount"),
				new LoadRequest.DownCompleteDelegate(loadFlyEffectComplete));
		
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath("GUI_zuoqi_jinji", "effects/petMount"),
				new LoadRequest.DownCompleteDelegate(loadUpDateEffectComplete));
			
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath("GUI_zuoqi_button", "effects/petMount"),
				new LoadRequest.DownCompleteDelegate(loadButtonEffectComplete));
			
			
		
			LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("GUI_ZQ_levelUp", "effects/petMount"),
			              loadlightenEffectComplete);
			
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath("GUI_ZQ_jinJie01", "effects/petMount"),
				new LoadRequest.DownCompleteDelegate(loadCompelete1));
			
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath("GUI_ZQ_jinJie02", "effects/petMount"),
				new LoadRequest.DownCompleteDelegate(loadCompelete2));
		}
		checkNewBie();
	}

	/// <summary>
	/// During the newbie guide, the guide points at the ride button first.
	/// </summary>
	private void checkNewBie()
	{
		if (NewBieUtil.IsGuiding())
		{
			NewBieUtil.ShowGuiding(sitOrOffBtn, null, 1, 0.01f);
		}
	}
	
	/// <summary>
	/// Pending Invokes and frame timers are cancelled first, so no delayed effect step runs on
	/// objects destroyed below.
	/// </summary>
	public void dispose()
	{
		CancelInvoke("delayShowLightenEffect");
		CancelInvoke("delaySetPlaying");
		isPlayingEffect = false;
		isSetDataYet = false;

		FrameTimerManager.getTimer("default").remove(ActiveClick);
		FrameTimerManager.getInstance("default").remove(itweenOver);

		if(leftBtn != null)
		{
			leftBtn.dispose();
		}
		if(rightBtn != null)
		{
			rightBtn.dispose();
		}
		
		if( updateEffcetGo != null)
		{
			UnityEngine.Object.Destroy(updateEffcetGo);
			updateEffcetGo = null;
		}
		if(flyEffectGo != null)
		{
			UnityEngine.Object.Destroy(flyEffectGo);
			flyEffectGo = null;
		}
		if(bgs3!= null)
		{
			bgs3.Clean();
			bgs3 = null;
		}
		// Each feather is cleaned and destroyed, and then the list is emptied. A later setData
		// would index it, so createChildren must run again before that.
		if(featherList != null && featherList.Count > 0)
		{
			int length = featherList.Count;
			for(int i=0; i<length;i++)
			{
				UIAtlasSimpleBg bg = featherList[i];
				bg.Clean();
				UnityEngine.Object.Destroy(bg);
				bg = null;
			}
			featherList.Clear();
		}
		if(mountGo != null)
		{
			UnityEngine.Object.Destroy(mountGo);
			mountGo = null;
		}
		
		if(clickDescPanel != null)
		{
			clickDescPanel.dispose();
			clickDescPanel = null;
		}
		// Releases every model URL recorded by setModelData and setData, then drops the list.
		if(modelUrlList != null && this.modelUrlList.Count > 0)
		{
			int length = modelUrlList.Count;
			for(int i=0;i<length;i++)
			{
				LoadManager.getInstance().removeResource(modelUrlList[i]);
			}
			modelUrlList.Clear();
			modelUrlList = null;
		}
		// With currentMountShape at 0, a model that finishes loading later is discarded by
		// loadBodyComplete. With currentMountInfo null, the effect callbacks that check it return
		// early.
		currentMountShape = 0;
		currentMountInfo = null;
		
		updateEffcetGo = null;
		lightenEffectGo = null;
		effectGo = null;
		effectGo2 = null;
		// Releases the fixed mount effect bundles, the panel effect bundles and, in the loop
		// below, every fly effect name.
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiong_EF01", "mounts/effects"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiong_EF02", "mounts/effects"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_yang_EF02",  "mounts/effects"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_xiongMao_EF01",  "mounts/effects"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath(currentMountShape.ToString(),  "mounts"));
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_levelUp", "effects/petMount"));		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_jinJie01",  "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_ZQ_jinJie02",  "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_jinji", "effects/petMount"));
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_button",  "effects/petMount"));
		//effect_list
		for(int i=0;i<flyEffectName.Count;i++)
		{
			LoadManager.getInstance().removeResource(UrlManager.ModelPath(flyEffectName[i], "effects/petMount"));
		}
		flyEffectName.Clear();
	}
	
	/**
	 * 
	 * 显示所需材料是否足够
	 * 
	 */
	public void setMoneyLabel()
	{
		if(!isSetDataYet) return;
		int needMaterialnUm = needCount - PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;//仓库里面该道具所需的数量）
		setNeedMoneyLabel();
		copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(objData,currentMountInfo.mount_grade + ".needMoney"), 4, true));
	}
	
	/// <summary>
	/// Stores the cost message so that later refreshes and onEvolutionHandler can use need_gold.
	/// </summary>
	public void setPanelMoney(Proto51400152 data)
	{
		needMoney = data;
		setNeedMoneyLabel();
	}
	
	/// <summary>
	/// Does nothing until a cost message has arrived.
	/// </summary>
	private void setNeedMoneyLabel()
	{
		if(needMoney != null)
		{
			moneylab.setText("[252922]"+MoneyConfig.makeMoneyString(needMoney.need_gold,3,false)+"[-]");
		}
	}
	/**
	 * 
	 * 自动购买切换
	 * 
	 */ 
	public void onBoxChange(bool state)
	{
		if(needID > 0)
		{
			int needMaterialnUm = needCount - PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;//仓库里面该道具所需的数量）
			setNeedMoneyLabel();
			copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(objData,currentMountInfo.mount_grade + ".needMoney"), 4, true));
			MountAndPetDataCenter.mountAutoBuy = state;
			moneyCost.gameObject.SetActive(autoBuyLab.Selected);
			moneylab.gameObject.SetActive(autoBuyLab.Selected);
			lblTip.gameObject.SetActive(!autoBuyLab.Selected);
		}
	}
	
	/// <summary>
	/// Moves through mountModelList from the position of the browsed shape. rightBtn lowers the
	/// index and stops at 0; leftBtn raises it and stops at count - 1. For example, showing list[3]
	/// and pressing leftBtn loads list[4]. Reaching a bound shows an alert and the disabled state,
	/// and the opposite arrow is set back to normal.
	/// </summary>
	private void onChangeModelHandler(GameObject go)
	{
		int index = mountModelList.IndexOf(currentMountShape);
		
		if(go.name == "rightBtn")
		{
			if(index == 0)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("104921"));
				rightBtn.showDisableState();
				return;
			}else{
				leftBtn.showNormalState();
				index--;
			}
		}
		
		if(go.name == "leftBtn")
		{
			if(index == this.count - 1)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("104922"));
				leftBtn.showDisableState();
				return;
			}else{
				rightBtn.showNormalState();
				index++;
			}
		}
		phantomTypeBtn.enable = true;
		setModelData(index);
	}
	
	/// <summary>
	/// currentMountShape is set before the load starts, so loadBodyComplete can drop a bundle that
	/// no longer matches the latest selection. For example, a shape of 600000012 loads the model of
	/// lastId, 600000010.
	/// </summary>
	private void setModelData(int index)
	{
		if(modelUrlList == null || mountModelList == null) return;
		currentMountShape = mountModelList[index];
		int choose_mount_shape = currentMountShape;
		if(currentMountShape > lastId )
		{
			choose_mount_shape = lastId;
		}
		LoadManager.getInstance().LoadSceneUnity3d(
			UrlManager.ModelPath(choose_mount_shape.ToString(), "mounts"),
			new LoadRequest.DownCompleteDelegate(loadBodyComplete),choose_mount_shape.ToString());
		
		if(this.modelUrlList.IndexOf(UrlManager.ModelPath(currentMountShape.ToString(),  "mounts")) < 0)
			this.modelUrlList.Add(UrlManager.ModelPath(currentMountShape.ToString(),  "mounts"));
	}
	
	/// <summary>
	/// The phantom button stays disabled until setData enables it again. rHuanxing keeps it
	/// disabled and records the chosen shape as the one in use.
	/// </summary>
	private void onPhantomTypeHandler(GameObject go)
	{
		phantomTypeBtn.enable = false;//防止多次点击
		AppFacade.getInstance().SendNotification("sChooseMount",currentMountShape);
	}
	
	/// <summary>
	/// The action depends on the button's label: key 104910 (set by rGetOffMount) sends the ride
	/// request, and any other label sends the dismount request. During the newbie guide, the guide
	/// then moves to the evolve button.
	/// </summary>
	private void onSitOrOffHandler(GameObject go)
	{
		if(sitOrOffBtn.getText() ==  LanUtil.getValue("104910"))
		{
			AppFacade.getInstance().SendNotification("sSitonMount");
		}else{
			changeHX();//卸载时判断幻形按钮是否应该可点击
			AppFacade.getInstance().SendNotification("sGetOffMount");
		}

		if (NewBieUtil.IsGuiding())
		{
			NewBieUtil.callBack = () => {
				TaskPanel.instance.startDelay(2);
				NewBieUtil.GuideOver();
			};
			NewBieUtil.ShowGuiding(mountEvolutionBtn, NewBieUtil.GuideCloseWindow, 1, 0.01f);
		}
	}
	/**
	 * 骑乘坐骑
	 * 
	 */
	public void rSitOnMount()
	{
		sitOrOffBtn.setText(LanUtil.getValue("104923"));
	}
	/**
	 * 下马
	 * 
	 */
	public void rGetOffMount()
	{
		sitOrOffBtn.setText(LanUtil.getValue("104910"));
	}

	/// <summary>
	/// Called once the chosen shape has been applied: it records the browsed shape as the one in
	/// use.
	/// </summary>
	public void rHuanxing()
	{
		phantomTypeBtn.enable = false;
		this.currentUseMountShape = this.currentMountShape;
	}
	
	/// <summary>
	/// One-shot frame-timer callback: it makes evolution clickable again and unregisters itself.
	/// </summary>
	private void ActiveClick()
	{
		isCanClick = true;
		FrameTimerManager.getTimer("default").remove(ActiveClick);
	}
	
	/// <summary>
	/// Stops every step of the success animation (delayShowLightenEffect, then delaySetPlaying,
	/// then itweenOver, plus delaySetModel), stops both sounds and hides the effect objects, so a
	/// new click starts with no effect playing.
	/// </summary>
	private void stopAudioEffectHandler()
	{
		CancelInvoke("delayShowLightenEffect");
		CancelInvoke("delaySetPlaying");
		CancelInvoke("delaySetModel");
		AudioManager.stop("mount_growup");
		AudioManager.stop("mount_lvlup");

		FrameTimerManager.getInstance("default").remove(itweenOver);
		
		if(lightenEffectGo != null)
		{
			lightenEffectGo.SetActive(false);
		}
		if(updateEffcetGo != null)
		{
			updateEffcetGo.SetActive(false);
		}
		if(flyEffectGo != null)
		{
			iTween.Stop(flyEffectGo);
			flyEffectGo.SetActive(false);
		}
	}
	/**祥云坐骑
	 * 进阶
	 * 
	 */
	private void onEvolutionHandler(GameObject go)
	{
		bool is_loading = false;
		
		if(!isCanClick) 
		{
			OperateAlert.getInstance().show(LanUtil.getValue("104924"));
			return;
		}
		if(this.needID == 0)//已完全进阶
		{
			OperateAlert.getInstance().show(LanUtil.getValue("104925"));
			return;
		}
		stopAudioEffectHandler();
		isCanClick = false;
		// ActiveClick, registered on the default frame timer, makes the button clickable again
		// even if no reply arrives.
		FrameTimerManager.getTimer("default").add(1, 1, ActiveClick);
		
		
		if(autoBuyLab.Selected)
		{
			yesHandler();
			is_loading = true;
		}
		else
		{
			if(needMoney != null && needMoney.need_gold > 0)
			{
				MyAlert.getInstance().showWindow(string.Format(LanUtil.getValue("105495"), needMoney.need_gold)
					, yesHandler, LanUtil.getValue("105494"), null, 0, false, 24, 478, 277);
			}
			else
			{
				AppFacade.getInstance().SendNotification("sMountEvolution",0);
				is_loading = true;
			}
		}
		
		if(buttonEffectGo != null)
		{
			buttonEffectGo.SetActive(true);
		}
		
		// The button effect shows for 0.8 s, and then delayCloseEffect hides it.
		Invoke("delayCloseEffect", 0.8f);
		
		if(!is_loading)
			mountEvolutionBtn.StopContinueClick();
	}


	/// <summary>
	/// Opens the pay window when charging is enabled, and otherwise shows a localized alert.
	/// </summary>
	private void ShowRechargeWindow()
	{
		if(MainWinUtil.isOpenCharge)
		{
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("PayWindow",0,0,null));
		}else
		{
			OperateAlert.getInstance().show(LanUtil.getValue("102219"));
		}
	}
	
	/// <summary>
	/// Sends the evolution request with 1, the same value the auto-buy path uses.
	/// </summary>
	private void yesHandler()
	{
		AppFacade.getInstance().SendNotification("sMountEvolution",1);
	}
	
	/**刷新坐骑面板**/
	/**返回坐骑信息**/
	public void setData(MountInfoVO infoVo)
	{
		if(infoVo == null || mountModelLvlList == null)
		{
			return;
		}
		
		current_mount_grade = infoVo.mount_grade;
		
		currentUseMountShape = infoVo.mount_shape;//当前正在使用的外形
		
		if(infoVo.mount_shape == 0) //幻形为0时使用第一种坐骑外形
		{
			infoVo.mount_shape = mountModelList[0];
		}
		phantomTypeBtn.enable = true;
		
		// currentMountShape is 0 only before the first data and after returnEvolution or
		// delaySetModel reset it. Each of these makes the server's shape the browsed shape.
		if(currentMountShape == 0)//首先获取到数据时候的操作（一开始就显示（mount_shape 的第一种 真实形象））
		{
			trueMountShape = infoVo.mount_shape;
			currentMountShape = infoVo.mount_shape;
		}
		
		// Scans from the highest unlock grade down and keeps the first one the grade has reached.
		// For example, with unlock grades [1, 10, 19] and grade 12, the scan stops at i = 1 and
		// the unlocked shape is mountModelList[1].
		for(int i=mountModelNum-1; i >= 0;i--)
		{
			if(infoVo.mount_grade >= mountModelLvlList[i])
			{
				trueMountShape = mountModelList[i];
				break;
			}
		}
		
		// Same shape with a model already present: only the animator and the grade-dependent
		// effects are refreshed, and nothing is reloaded.
		if(mountGo != null && infoVo.mount_shape == currentMountInfo.mount_shape)
		{
			if(mountGo != null && mountGo.GetComponent<Animator>() != null)
				mountGo.GetComponent<Animator>().SetInteger("action", 0);//是否激活时候播放动作效果
			loadAllMountEffect();
		}
		else
		{
			int choose_mount_shape = currentMountShape;
			
			if(currentMountShape > lastId )
			{
				choose_mount_shape = lastId;
			}
			LoadManager.getInstance().LoadSceneUnity3d(
				UrlManager.ModelPath(choose_mount_shape.ToString(), "mounts"),
				new LoadRequest.DownCompleteDelegate(loadBodyComplete),choose_mount_shape.ToString());
			if(this.modelUrlList.IndexOf(UrlManager.ModelPath(currentMountShape.ToString(),  "mounts")) < 0)
				this.modelUrlList.Add(UrlManager.ModelPath(currentMountShape.ToString(),  "mounts"));
			
		}
		currentMountInfo = infoVo;
		// This local shadows the field and holds only the entry for the grade, for example
		// objData["12"].
		Dictionary<string, object> objData = JsonUtil.getMiniObject(this.objData, infoVo.mount_grade.ToString()) as Dictionary<string, object>;
		needID = JsonUtil.getInt(objData, "needDanMedicineID");
		isSetDataYet = true;
		needCount = JsonUtil.getInt(objData, "needDanMedicine");
		List<object> attrLis = objData["currentProperty"] as List<object>;
		List<object> nextAttrLis =  objData["addProperty"] as List<object>;
		succDesLab.text = JsonUtil.getString(objData, "currentsuccessRate");
		// While a success effect plays, the name is left alone, and delaySetAmountLvl writes it
		// after the scale tween.
		if(!isPlayEffect) mountLvlLab.text = JsonUtil.getString(objData, "name");
		// Nine passes: the first eight also fill the attribute rows. Feather i turns gray when the
		// grade's index is at most i, so index 4 lights feathers 0 to 3 and grays 4 to 8.
		for(int i=0; i<9;i++)
		{
			if(i<nextProList.Count)
			{
				currProList[i].text = proList[i] + attrLis[i].ToString();
				nextProList[i].text = "+ " + nextAttrLis[i].ToString();
			}
			featherList[i].setGray(JsonUtil.getInt(objData, "index") <= i);
			if(i == 3)
			{
				featherList[i].setGray(JsonUtil.getInt(objData,"index") <= 3);
			}
			if(i == 6)
			{
				featherList[i].setGray(JsonUtil.getInt(objData,"index") <= 6);
			}
			
		}
		currentLightPointX = JsonUtil.getInt(objData, "index");
		
		// Grade 90 is treated as the top: the cost widgets are hidden and evolution is disabled.
		if(infoVo.mount_grade == 90)
		{
			succDesLab.text = "";
			needDesLab.text = "[252922]"+LanUtil.getValue("104925")+"[-]";
			mountEvolutionBtn.enable = false;
			moneylab.gameObject.SetActive(false);
			autoBuyLab.gameObject.SetActive(false);
			moneyCost.gameObject.SetActive(false);
			this.copperLab.gameObject.SetActive(false);
		}
		else
		{
			succDesLab.text = "[252922]"+LanUtil.getValue("104926")+"[-][ff0000]" + JsonUtil.getString(objData,"currentsuccessRate") + "[-]";
			needDesLab.text = "[252922]"+LanUtil.getValue("104927")+"[-]" + ToolUtil.makeMaterialString(needID.ToString(),needCount,needDesLab, 2,true);
			int needMaterialnUm = needCount - PackListUtil.getInstance().getVoInBag(needID.ToString()).counts;//仓库里面该道具所需的数量）
			setNeedMoneyLabel();
			copperLab.setText(MoneyConfig.makeMoneyString(JsonUtil.getInt(this.objData,currentMountInfo.mount_grade + ".needMoney"),4,true));
			// copperLab is shown here only when the bag lacks material and auto-buy is selected.
			if(needMaterialnUm > 0 && autoBuyLab.Selected)
			{
				this.copperLab.gameObject.SetActive(true);
			}
			autoBuyLab.gameObject.SetActive(true);
			autoBuyLab.Selected = MountAndPetDataCenter.mountAutoBuy;//自动购买的复选框
			moneyCost.gameObject.SetActive(autoBuyLab.Selected);
			moneylab.gameObject.SetActive(autoBuyLab.Selected);
		}
		
		// A mount_prop of 1 selects the other label, which onSitOrOffHandler then reads as the
		// dismount action.
		sitOrOffBtn.setText(infoVo.mount_prop == 1 ? LanUtil.getValue("104923"):LanUtil.getValue("104910"));
		petUtils.requestMoney(needID,needCount,JsonUtil.getInt(this.objData,currentMountInfo.mount_grade + ".needMoney"));
		
		// Clears the flag raised by returnEvolution or delaySetModel once this refresh has skipped
		// the name.
		isPlayEffect = false;
	}
	/**
	 * 幻形
	 * 
	 */
	private void changeHX()
	{
		if(trueMountShape < currentMountShape) 
		{
			if(sitOrOffBtn.getText() == LanUtil.getValue("104910"))//在使用目前选择的坐骑外形
			{
				// Shape 600000001 stays rideable while nothing is unlocked yet (trueMountShape 0).
				if(trueMountShape == 0 && currentMountShape == 600000001)
				{
					sitOrOffBtn.enable = true;
					errorLab.gameObject.SetActive(false);
				}else
				{
					sitOrOffBtn.enable = false;
					errorLab.gameObject.SetActive(true);
				}
			}else{
				sitOrOffBtn.enable = true;
				errorLab.gameObject.SetActive(true);
			}
			
			//====
			int num = (JsonUtil.getMiniObject(objData,"mount.mountShapeLvl") as List<object>).Count;
			for(int i=num-1;i>=0;i--)
			{
				if(currentMountShape == JsonUtil.getInt(objData, "mount.mountShapeID."+i))
				{
					int index = JsonUtil.getInt(objData, "mount.mountShapeLvl."+i);
					Dictionary<string, object> tempData = JsonUtil.getMiniObject(objData, index.ToString()) as Dictionary<string, object>;
					errorLab.text = string.Format(LanUtil.getValue("104928"),JsonUtil.getString(tempData, "name")) + "[-]";
					break;
				}
			}
		}else
		{
			sitOrOffBtn.enable = true;
			errorLab.text = "";
		}
		
		mountNameLab.text = JsonUtil.getString(objData, currentMountShape + ".name");
	}
	
	/// <summary>
	/// Swaps the shader on every direct child renderer of the model: gray and the phantom button
	/// disabled for false, colored and the phantom button enabled for true.
	/// </summary>
	private void changeModelColor(bool bol)
	{
		
		string colorStr = "";
		if(!bol)
		{
			colorStr = "ty/Transparent Gray";
			phantomTypeBtn.enable = false;
		}else{
			phantomTypeBtn.enable = true;
			colorStr = "Unlit/Transparent Colored";
		}
		
		int meshNums = this.mountGo.transform.childCount;
		for(int i=0;i<meshNums;i++)
		{
			Renderer meshRenderer =  this.mountGo.transform.GetChild(i).gameObject.renderer;
			if(meshRenderer != null)
			{
				meshRenderer.material.shader = Shader.Find(colorStr);
			}
		}
	}
	/**
	 * 进阶返回数据
	 * @param msg
	 * 
	 */
	public void returnEvolution(Proto51400402 msg)
	{
		autoBuyLab.Selected = MountAndPetDataCenter.mountAutoBuy;
		if(msg.eva_flag == 1)
		{
			AssemblyCSharp.AudioUtil.playMountLvlUp();
			currentMountInfo.mount_grade = msg.mount_grade;//进阶成功
			OperateAlert.getInstance().show(LanUtil.getValue("104929"));
			//==============	改变形象
			if(mountModelLvlList.IndexOf(msg.mount_grade) == -1) 
			{
			}
			else
			{
				tempFlag = msg.mount_grade;
				if(tempFlag!=1)
				{
					Invoke("delaySetModel",0.4f);
					return;
				}
				else
				{
					UnityEngine.Object.Destroy(mountGo);
					mountGo = null;
					this.trueMountShape = this.currentMountShape;
					currentMountShape = 0;
					Invoke("delaySetModel",0.4f);
				}
			} 
			
			// For a grade without a new shape (or grade 1) the effect starts at once, and
			// isPlayEffect keeps setData from overwriting the name.
			playEffect(false);
			
			isPlayEffect = true;
		} else {//进阶失败
			OperateAlert.getInstance().show(LanUtil.getValue("104930"));
		}
		
		isCanClick = true;
		setData(currentMountInfo);
	}
	
	/// <summary>
	/// For an unlock grade other than 1, it marks the browsed shape as unlocked and clears the
	/// selection so setData adopts the server shape, then plays the delayed effect and refreshes.
	/// It finally loads the model at the index of the new grade in mountModelLvlList.
	/// </summary>
	private void delaySetModel()
	{
		if(tempFlag != 1)
		{
			trueMountShape = currentMountShape;
			currentMountShape = 0;
			playEffect(true);
			
			isPlayEffect = true;
			setData(currentMountInfo);
		}
		setModelData(this.mountModelLvlList.IndexOf(tempFlag));
	}
	
	/// <summary>
	/// ITabbed members: the panel always reports itself as created, and it supplies a localized
	/// title and the English tab key.
	/// </summary>
	public bool isCreated()
	{
		return true;
	}
	public string getTitle()
	{
		return LanUtil.getValue("104932");
	}
	/**
	 * 菜单英文名
	 * @return 
	 * 
	 */	
	public string getEnglishTitle()
	{
		return "mounts";
	}
	
	/// <summary>
	/// isPlayEffect stops setData from updating the name. isPlayingEffect is true from playEffect
	/// until itweenOver. effect_list holds the effects attached to the model.
	/// </summary>
	private bool isPlayEffect = false;
	private bool isPlayingEffect = false;
	private int pointX = 0;
	private List<GameObject> effect_list = new List<GameObject>();
	/**祥云///添加进阶成功特效**/
	private void playEffect(bool isDelay = false)
	{
		isPlayingEffect = true;
		FrameTimerManager.getInstance("default").remove(itweenOver);
		
		CancelInvoke("delayShowLightenEffect");
		CancelInvoke("delaySetPlaying");
		
		if(currentLightPointX == 9 || currentLightPointX == 0)
		{
			pointX = 85;
		}else{
			pointX = 100 * currentLightPointX + 85;
			if(isDelay)
			{
				pointX -= 85;
			}
		}
		
		if(lightenEffectGo != null && updateEffcetGo != null && flyEffectGo != null)
		{
			lightenEffectGo.transform.localPosition = new Vector3(pointX,-455f,-1f);
			lightenEffectGo.SetActive(true);
			updateEffcetGo.SetActive(false);
			Invoke("delayShowLightenEffect", 1);
		}
	}
	
	/// <summary>
	/// One second after playEffect, the fly effect starts where the lighten effect was and moves
	/// over 0.8 s to (346, -76), next to where updateEffcetGo is placed.
	/// </summary>
	private void delayShowLightenEffect()
	{
		lightenEffectGo.SetActive(false);
		flyEffectGo.transform.localPosition = lightenEffectGo.transform.localPosition;
		flyEffectGo.SetActive(true);
		updateEffcetGo.SetActive(false);
		Hashtable args = new Hashtable();
		args.Add("time", 0.8f);
		args.Add("islocal", true);
		args.Add("position", new Vector3(346.0f,-76,-1f));//ROOT相对于世界坐标的偏移
		iTween.MoveTo(flyEffectGo,args);
		Invoke("delaySetPlaying", 0.8f);
	}
	
	/// <summary>
	/// Runs 0.8 s later, when the flight ends. It shows the upgrade effect and scales the grade
	/// label up to 1.4 over 0.4 s, then writes the new name. After 30 frames of the default timer,
	/// itweenOver resets the scale.
	/// </summary>
	private void delaySetPlaying()  
	{
		lightenEffectGo.SetActive(false);
		flyEffectGo.SetActive(false);
		iTween.Stop(flyEffectGo);
		updateEffcetGo.SetActive(true);
		TweenScale tween = TweenScale.Begin(this.mountLvlLab.gameObject, 0.4f, Vector3.Scale(new Vector3(1.4f, 1.4f, 1.4f), Vector3.one));
		tween.method = UITweener.Method.EaseIn;
		tween.onFinished.Clear();
		tween.onFinished.Add(new EventDelegate(delaySetAmountLvl));
		
		FrameTimerManager.getInstance("default").add(30, 1, itweenOver);
		AudioManager.play("mount_growup");
	}
	
	/// <summary>
	/// Writes the grade name after the scale-up. It returns if the panel has been disposed.
	/// </summary>
	private void delaySetAmountLvl()
	{
		if(currentMountInfo == null) return;
		Dictionary<string, object> objData = JsonUtil.getMiniObject(this.objData, currentMountInfo.mount_grade.ToString()) as Dictionary<string, object>;
		if (this.mountLvlLab != null) this.mountLvlLab.text = JsonUtil.getString(objData, "name");
	}
	
	/// <summary>
	/// Ends the effect chain: the label goes back to unit scale and the timer entry is removed.
	/// </summary>
	private void itweenOver()
	{
		if(this.mountLvlLab != null)
		{
			this.mountLvlLab.gameObject.transform.localScale = new Vector3(1, 1, 1);
		}
		FrameTimerManager.getInstance("default").remove(itweenOver);
		isPlayingEffect = false;
	}
	//==========================================================================
	private void loadBodyComplete(LoadParam param)
	{
		if(currentMountShape == 0 || !param.assetbundle.Contains(currentMountShape.ToString()))
		{
			LoadManager.getInstance().removeResource(param.url);
			return;
		}
		if(mountGo != null)
		{
			UnityEngine.Object.Destroy(mountGo);
			mountGo = null;
		}
		
		int next_mount_shape = currentMountShape;
		currentMountShape = (currentMountShape > lastId ? lastId : currentMountShape);
		
		if(param.assetbundle.Load(currentMountShape.ToString(), typeof(GameObject)) == null)
			return;
		
		mountGo=UnityEngine.Object.Instantiate(param.assetbundle.Load(currentMountShape.ToString(), typeof(GameObject))) as GameObject;
		if(mountGo == null)
		{
			OperateAlert.getInstance().show(LanUtil.getValue("104931") + currentMountShape);
			currentMountShape = next_mount_shape;
			return;
		}
		if(effectGo != null)
		{
			UnityEngine.Object.Destroy(effectGo);
			effectGo = null;
		}
		if(effectGo2 != null )
		{
			UnityEngine.Object.Destroy(effectGo2);
			effectGo2 = null;
		}
		
		loadAllMountEffect();
		
		mountGo.transform.parent = this.gameObject.transform;
		
		// The model is drawn gray only when a real unlocked shape exists and is below the browsed
		// one.
		if(trueMountShape < currentMountShape && trueMountShape != 0)
		{
			changeModelColor(false);
		}else{
			
		}
		changeHX();
		// Rotation, position and scale come from "<shape>.angleX/Y/Z", "posX/Y/Z" and
		// "scaleX/Y/Z". Angles and positions are read as integers, and scales as floats.
		mountGo.transform.eulerAngles = new Vector3(JsonUtil.getInt(objData, currentMountShape + ".angleX"),JsonUtil.getInt(objData, currentMountShape + ".angleY"),JsonUtil.getInt(objData, currentMountShape + ".angleZ"));
		mountGo.transform.localPosition = new Vector3(JsonUtil.getInt(objData, currentMountShape + ".posX"), JsonUtil.getInt(objData, currentMountShape + ".posY"), JsonUtil.getInt(objData, currentMountShape + ".posZ"));
        mountGo.transform.localScale = new Vector3(JsonUtil.getFloat(objData, currentMountShape + ".scaleX"), JsonUtil.getFloat(objData, currentMountShape + ".scaleY"), JsonUtil.getFloat(objData, currentMountShape + ".scaleZ"));

		if(SDKPlatform.CUR_PLATFORM == SDKPlatformType.EDITOR_WIN)
		{
			TestModel test = TestModel.get(mountGo);
		}
		
		if(mountGo != null && mountGo.GetComponent<Animator>() != null)
			mountGo.GetComponent<Animator>().SetInteger("action", 0);//是否激活时候播放动作效果
		
		currentMountShape = next_mount_shape;
		LoadManager.getInstance().removeResource(param.url);
	}
	/**装特效**/
	private void loadAllMountEffect()
	{
		int t_level = (currentMountShape-600000001)*9+4;
		if(currentMountShape >= lastId)
		{
			t_level = (lastId-600000001)*9+4;
			currentMountShape = lastId;
		}
		
		// Destroys effects spawned earlier before new ones are loaded.
		if(effect_list.Count != 0)
		{
			for(int idx=0; idx < effect_list.Count; idx++)
			{
				UnityEngine.Object.Destroy(effect_list[idx]);
			}
		}
		List<object> point_list;
		if(current_mount_grade >= t_level && current_mount_grade < t_level+3)
		{
			point_list = (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".mountPoint") as List<object>);
			HideMountPoint(false);
			HideAnimator(true);
		}
		else if(current_mount_grade >= t_level+3)
		{
			point_list = (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".mountPoint7") as List<object>);
			HideMountPoint(true);
			HideAnimator(true);
		}
		else
		{
			point_list = null;
			HideMountPoint(false);
			HideAnimator(false);
		}
		if(point_list != null)
		{
			int length = point_list.Count;
			List<object> tmpDate;
			for(int i=0;i<length;i++)
			{
				// Each entry holds the attach point name first and the effect suffix second. An
				// empty suffix is skipped, and the others load "GUI_ZQ_<suffix>" with both values
				// passed as customParam.
				tmpDate = point_list[i] as List<object>;
				string t_effectName = tmpDate[1].ToString();
				if(t_effectName != "")
				{
					//---------
					Dictionary<string, string> dic = new Dictionary<string, string>();
					dic["effectName"] = string.Format("GUI_ZQ_{0}",t_effectName);
					dic["effectPoint"] = tmpDate[0].ToString();
					string t_effectUrl = UrlManager.ModelPath(string.Format("GUI_ZQ_{0}",t_effectName), "mounts/effects");
					LoadManager.getInstance().LoadSceneUnity3d(t_effectUrl,
					                                           new LoadRequest.DownCompleteDelegate(loadMountEffect),dic);
				}
			}
		}
	}
	
	/// <summary>
	/// Each "&lt;shape&gt;.animator" entry is a point and a child name. The argument becomes
	/// Animator.enabled, so true turns the animators on.
	/// </summary>
	private void HideAnimator(bool is_hide)
	{
		if(JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".animator") != null)
		{
			List<object> animatorList = (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".animator") as List<object>);
			for(int i=0;i<animatorList.Count;i++)
			{
				List<object> animatorInfo = (animatorList[i] as List<object>);
				HideAnima((string)animatorInfo[0], (string)animatorInfo[1], is_hide);
			}
		}
	}
	
	/// <summary>
	/// The lookup uses only the name, as a direct child of the model root, and a missing child is
	/// ignored.
	/// </summary>
	private void HideAnima(string point, string name, bool is_hide)
	{
		Transform mount_animator;
		if(point == "")
		{
			mount_animator = this.mountGo.transform.FindChild(name);
		}
		else
		{
			mount_animator = this.mountGo.transform.FindChild(name);
		}
		
		if(mount_animator != null) mount_animator.gameObject.GetComponent<Animator>().enabled = is_hide;
	}
	
	/// <summary>
	/// Each "&lt;shape&gt;.point" entry is a point and a child name. The argument becomes
	/// SetActive, so true shows the child.
	/// </summary>
	private void HideMountPoint(bool is_hide)
	{
		if(JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".point") != null)
		{
			List<object> pointList = (JsonUtil.getMiniObject(MountEvolutionConfig.getConfig(), currentMountShape+".point") as List<object>);
			for(int i=0;i<pointList.Count;i++)
			{
				List<object> mountPoint = (pointList[i] as List<object>);
				HidePoint((string)mountPoint[0], (string)mountPoint[1], is_hide);
			}
		}
	}
	
	private void HidePoint(string pos, string name, bool is_hide)
	{
		Transform mountPoint;
		if(pos == "")
		{
			mountPoint = this.mountGo.transform.FindChild(name);
		}
		else
		{
			mountPoint = this.mountGo.transform.FindChild(name);
		}
		
		if(mountPoint != null) mountPoint.gameObject.SetActive(is_hide);
	}
	/**
	 * 装新特效与创建特效
	 * @param param
	 * 
	 */
	public void loadMountEffect(LoadParam param)
	{
		Dictionary<string, string> customParam = param.customParam as Dictionary<string, string>;
		string bothObj = customParam["effectPoint"];
		string t_name = customParam["effectName"];
		
		if(mountGo == null || currentMountShape == 0) return; 
		
		Transform mountEffect;
		
		if(bothObj == "")
		{
			mountEffect = mountGo.transform;
		}
		else if(bothObj == "rootLayer")
		{
			mountEffect = mountGo.transform.Find("root_renwu/");
		}
		else
		{
			mountEffect = mountGo.transform.Find("root_renwu/" + bothObj);
		}
		if(mountEffect == null)
		{
			Debug.Log("找到不坐骑特效挂点：" + bothObj);
			return;
		}
		if(param.assetbundle.Load(t_name, typeof(GameObject)) == null) return;
		GameObject tempObj = UnityEngine.Object.Instantiate(param.assetbundle.Load(t_name, typeof(GameObject))) as GameObject;
		tempObj.name = t_name;
		tempObj.transform.parent = mountEffect;
		tempObj.transform.localScale = Vector3.one;
		tempObj.transform.localPosition = Vector3.zero;
		tempObj.transform.localRotation = new Quaternion(0, 0, 0, 0);
		effect_list.Add(tempObj);
		EffectUitl.resetShader(tempObj.transform);
	}
	
	/// <summary>
	/// Ignores the bundle after dispose, when currentMountInfo is null. Otherwise it replaces any
	/// earlier instance, keeps the new one hidden until playEffect needs it, and releases the
	/// bundle.
	/// </summary>
	private void loadFlyEffectComplete(LoadParam param)
	{
		if(currentMountInfo == null) 
		{
			return;
		}
		if(flyEffectGo != null)
		{
			iTween.Stop(flyEffectGo);
			UnityEngine.Object.Destroy(flyEffectGo);
			flyEffectGo = null;
		}
		flyEffectGo = (UnityEngine.Object.Instantiate(param.assetbundle.Load(flyEffectName[2])) as GameObject);
		flyEffectGo.transform.parent = this.transform;
		flyEffectGo.transform.localScale = Vector3.one;
		flyEffectGo.transform.eulerAngles = Vector3.zero;
		flyEffectGo.transform.localPosition = new Vector3(350.0f,-200.0f,-1f);//ROOT相对于世界坐标的偏移
		flyEffectGo.SetActive(false);
		LoadManager.getInstance().removeResource(param.url);		
	}
	
	/// <summary>
	/// Same pattern as the fly effect: it is created hidden and later moved onto a feather by
	/// playEffect.
	/// </summary>
	private void loadlightenEffectComplete(LoadParam param)
	{
		if(currentMountInfo == null) 
		{
			return;
		}
		if(lightenEffectGo != null)
		{
			UnityEngine.Object.Destroy(lightenEffectGo);
			lightenEffectGo = null;
		}
		lightenEffectGo = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_ZQ_levelUp")) as GameObject);
		lightenEffectGo.transform.parent = this.transform;
		lightenEffectGo.transform.localScale = Vector3.one;
		lightenEffectGo.transform.eulerAngles = Vector3.zero;
		lightenEffectGo.transform.localPosition = new Vector3(1.0f,1.0f,-10f);//ROOT相对于世界坐标的偏移
		lightenEffectGo.SetActive(false);
		LoadManager.getInstance().removeResource(param.url);
	}
	/**
	 * 升级后特效
	 * @param param
	 * 
	 */
	private void loadCompelete1(LoadParam param)
	{
		if(currentMountInfo == null) return;
		
		effect_light_one = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_ZQ_jinJie01", typeof(GameObject))) as GameObject);
		effect_light_one.transform.parent = this.transform;
		effect_light_one.transform.localScale = Vector3.one;
		effect_light_one.transform.eulerAngles = Vector3.zero;
		effect_light_one.transform.localPosition = new Vector3(380,-453,-1);//ROOT相对于世界坐标的偏移
		
	}
	
	/// <summary>
	/// Placed at x 678, next to feather 6 at 680. It is left visible.
	/// </summary>
	private void loadCompelete2(LoadParam param)
	{
		if(this.transform == null) return;
		effect_light_two = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_ZQ_jinJie02", typeof(GameObject))) as GameObject);
		effect_light_two.transform.parent = this.transform;
		effect_light_two.transform.localScale = Vector3.one;
		effect_light_two.transform.eulerAngles = Vector3.zero;
		effect_light_two.transform.localPosition = new Vector3(678,-453,-1);//ROOT相对于世界坐标的偏移
	}
	
	/// <summary>
	/// Also removes any earlier button effect, and keeps the upgrade effect hidden until
	/// delaySetPlaying. The bundle is released by its fixed URL.
	/// </summary>
	private void loadUpDateEffectComplete(LoadParam param)
	{
		if(this.gameObject == null)
		{
			return;
		}
		
		if(updateEffcetGo != null)
		{
			UnityEngine.Object.Destroy(updateEffcetGo);
			updateEffcetGo = null;
		}
		if(buttonEffectGo != null)
		{
			UnityEngine.Object.Destroy(buttonEffectGo);
			buttonEffectGo = null;
		}
		
		updateEffcetGo = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_zuoqi_jinji")) as GameObject);//突破按钮特效
		updateEffcetGo.transform.parent = this.transform;
		updateEffcetGo.transform.localScale = Vector3.one;
		updateEffcetGo.transform.eulerAngles = new Vector3(45.0f,180.0f,180.0f);
		updateEffcetGo.transform.localPosition = new Vector3(342.0f,-76,-1f);//ROOT相对于世界坐标的偏移
		updateEffcetGo.SetActive(false);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_jinji", "effects/petMount"));
	}
	
	/// <summary>
	/// Placed at (895, -520), the location of the evolve button, and shown by onEvolutionHandler
	/// for 0.8 s.
	/// </summary>
	private void loadButtonEffectComplete(LoadParam param)
	{
		buttonEffectGo = (UnityEngine.Object.Instantiate(param.assetbundle.Load("GUI_zuoqi_button")) as GameObject);//按钮特效
		buttonEffectGo.transform.parent = this.transform;
		buttonEffectGo.transform.localScale = Vector3.one;
		buttonEffectGo.transform.eulerAngles = new Vector3(45.0f,180.0f,180.0f);
		buttonEffectGo.transform.localPosition = new Vector3(895,-520,-1);
		buttonEffectGo.SetActive(false);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("GUI_zuoqi_button", "effects/petMount"));
	}
	
	private void delayCloseEffect()
	{
		if(buttonEffectGo != null) buttonEffectGo.SetActive(false);
	}
	
	
	/// <summary>
	/// True while the press began on the model, so Update rotates it.
	/// </summary>
	bool isHitMounter = false;
	/// <summary>
	/// Adds a 200-unit box collider to root_renwu once, so the ray can hit the model. It then casts
	/// from the UI camera through the pointer, up to a distance of 100, and records the hit object
	/// for rotation.
	/// </summary>
	private void RayHit()
	{
		if(mountGo == null) return;
		if(mountGo.transform.FindChild("root_renwu").GetComponent<BoxCollider>() == null)
		{
			BoxCollider rootCollider = mountGo.transform.FindChild("root_renwu").gameObject.AddComponent<BoxCollider>();
			rootCollider.size = new Vector3(200,200,200);
		}
		RaycastHit hitInfo;
		// Cast a ray from the mouse cursor into the screen  
		Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);    
		// If we hit something  
		if (Physics.Raycast(ray, out hitInfo, 100)  && hitInfo.collider.gameObject.name == "root_renwu")    
		{  
			isHitMounter = true;
			rotationObj = hitInfo.collider.gameObject;
		}  
		else
		{
			isHitMounter = false;
		}
	}
	
	
	GameObject rotationObj;
	Touch tTouch;
    float newx;
	/// <summary>
	/// A press on the model starts a drag. While the drag lasts, each frame turns the model 5
	/// degrees about world up in the direction of the horizontal motion, whatever its speed. Mouse
	/// and touch input are handled the same way.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RayHit();
		}
		if(isHitMounter && Input.GetMouseButton(0))
		{
			if(Input.GetAxis("Mouse X") > 0)
			{
				rotationObj.transform.Rotate(Vector3.up,5f,Space.World);
			}
			if(Input.GetAxis("Mouse X") < 0)
			{
				rotationObj.transform.Rotate(Vector3.up,-5f,Space.World);
			}
		}
		if (Input.touchCount > 0)
		{
			tTouch = Input.GetTouch(0);
			if (tTouch.phase == TouchPhase.Began)
			{
				RayHit();
			}
			else if (isHitMounter && tTouch.phase == TouchPhase.Moved)
			{
				newx = tTouch.deltaPosition.x;
                if (newx < 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, -5f, Space.World);
                }
                else if (newx > 0)
                {
                    rotationObj.transform.Rotate(Vector3.up, 5f, Space.World);
                }
			}
		}
	}
}
