/*
 * Displays one pet slot in the fusion screen: head icon, name coloured by aptitude tier, growth,
 * aptitude and three soul values, plus an update button and a red tip dot. Start builds every
 * widget and ends in resetData, so a slot starts empty with its headers and button hidden. setData
 * fills the slot and fires setCall(id); resetData empties it and fires removeCall(id). Clicking
 * the head icon resets the slot and sends "rRemoveFusePet". The update button opens the
 * add-material window for the shown pet by setting PetFuseAddWindow.petId.
 */
using UnityEngine;
using Proto;
using AssemblyCSharp;
using System.Collections.Generic;

public class PetFuseItem :MonoBehaviour {

	/// <summary>
	/// Slot number passed to both callbacks; slot 1 also turns off the PetFuse effect when it is
	/// cleared.
	/// </summary>
	public int id = 0;

	private Transform mTrans;
	private Transform mParent;
	private UILabel petNameLabel;
	private UILabel chengchangLabel;
	private UILabel zizhiLabel;

	private UILabel attackLabel;
	private UILabel critLabel;
	private UILabel targetLabel;

	private Button updateBtn;

	private UIAtlasSimpleBg line1;
	private UIAtlasSimpleBg line2;

	private UISprite itemBg;
	private UIAtlasImage headImage;
	private UISprite headGrid;
	
	private Vector3 drapPosition;

	private bool _isLongPress;

	/// <summary>
	/// True between setData and the next resetData.
	/// </summary>
	public bool isHaveValue = false;
	public PetDetailInfoVO currentVO;
	
	List<UISprite> skyStarList;
	List<UISprite> landStarList;
	List<UISprite> lifeStarList;
	UILabel skySoulText;
	UILabel landSoulText;
	UILabel lifeSoulText;

	/// <summary>
	/// Called with id when the slot is filled (setCall) or cleared (removeCall), so the owner can
	/// track which slots hold a pet.
	/// </summary>
	public setCallBack setCall;
	public delegate void setCallBack(int id);
	public removeCallBack removeCall;
	public delegate void removeCallBack(int id);

	/** 标题背景 */
	private UISprite labelProBg;
	/** 属性标题 */
	private UILabel lblProperty;
	private UISprite labelProBg1;
	/** 碎片标题 */
	private UILabel lblProperty1;
	/** 铸造吞噬有属性加成 */
	private UISprite pointForgeSoul;

	/// <summary>
	/// Indexed by the tier from nameColorValue (0 to 5); each tag is closed by "[-]" in setData.
	/// </summary>
	string[] nameColor = new string[]{
		"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]",
	};

	private void Awake()
	{
		mTrans = this.transform;
		
	}
	// Use this for initialization
	void Start () 
	{
		// Every widget is created here, so setData, resetData and ShowRedTip must not run before
		// Start.
		skyStarList = new List<UISprite>();
		landStarList = new List<UISprite>();
		lifeStarList = new List<UISprite>();


		itemBg = UICreate.createUISprite(gameObject, "defaultBaseboard6", 85,-145);
		itemBg.SetDimensions(250,325);

        headGrid=UICreate.createUISprite(gameObject, "single_grid", 15, -67); 
		               
		headGrid.SetDimensions(78,78);
		headGrid.depth =5;
		
		headImage = UICreate.createUIAtlasImage(gameObject,"",15,-67,65,65);
		headImage.setDepth(6);
        // Clicking the portrait empties the slot through removeThis.
        headImage.onClick = removeThis;

		petNameLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		petNameLabel.depth = 1;
		petNameLabel.name = "petNameLabel";
		petNameLabel.text = "";
		petNameLabel.pivot = UIWidget.Pivot.Center;
		petNameLabel.transform.localPosition = new Vector3(85,-10,0);

		chengchangLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		chengchangLabel.depth = 1;
		chengchangLabel.name = "chengchangLabel";
		chengchangLabel.transform.localPosition = new Vector3(-10f, -165f,-1f);
		chengchangLabel.text = LanUtil.getValue("105425");
		chengchangLabel.effectStyle = UILabel.Effect.None;
		
		zizhiLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		zizhiLabel.depth = 1;
		zizhiLabel.name = "zizhiLabel";
		zizhiLabel.transform.localPosition = new Vector3(-10f, -189f,-1f);
		zizhiLabel.text = LanUtil.getValue("105424");
		zizhiLabel.effectStyle = UILabel.Effect.None;


		attackLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		attackLabel.depth = 1;
		attackLabel.name = "attackLabel";
		attackLabel.transform.localPosition = new Vector3(-10f, -248f,-1f);
		attackLabel.text = LanUtil.getValue(110808);
		attackLabel.effectStyle = UILabel.Effect.None;

		critLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		critLabel.depth = 1;
		critLabel.name = "critLabel";
		critLabel.transform.localPosition = new Vector3(-10f, -270f,-1f);
		critLabel.text = LanUtil.getValue(110809);
		critLabel.effectStyle = UILabel.Effect.None;

		targetLabel = UICreate.createLabel(gameObject, "label", 0, 0);
		targetLabel.depth = 1;
		targetLabel.name = "targetLabel";
		targetLabel.transform.localPosition = new Vector3(-10f,-292f,-1f);
		targetLabel.text = LanUtil.getValue(110810);
		targetLabel.effectStyle = UILabel.Effect.None;

		updateBtn = UICreate.createButton(gameObject, LanUtil.getValue(110811),128,-68, 125, 54,22);
		// Reads currentVO, which is safe only because the button is shown solely after setData.
		updateBtn.onClick = (GameObject go)=>{
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("UpdateFuse",0,0));
			PetFuseAddWindow.petId = currentVO.petID;
			AppFacade.getInstance().SendNotification("sClickTipIcon",(int)ModuleNum.UNITY_PETFUSE_FET_BTN);
		};

		
		labelProBg = UICreate.createUISprite(gameObject,"titleBg6",83,-132);//系列属性加成标题背景
		labelProBg.SetDimensions(240,35);
		labelProBg.name = "labelProBg";
		lblProperty = UICreate.createLabel(gameObject, "label",0,0);
		lblProperty.text = LanUtil.getValue(110812);
		lblProperty.pivot = UIWidget.Pivot.Center;
		lblProperty.transform.localPosition = new Vector3(79,-133);
		lblProperty.effectStyle = UILabel.Effect.None;
		
		labelProBg1 = UICreate.createUISprite(gameObject,"titleBg6",83,-218);//碎片收集标题背景
		labelProBg1.SetDimensions(240,35);
		labelProBg1.name = "labelProBg1";
		lblProperty1 = UICreate.createLabel(gameObject, "label",0,0);
		lblProperty1.text = LanUtil.getValue(110813);
		lblProperty1.pivot = UIWidget.Pivot.Center;
		lblProperty1.transform.localPosition = new Vector3(79,-219);
		lblProperty1.effectStyle = UILabel.Effect.None;

		UISprite node = UICreate.createUISprite(gameObject,"titleBg6",85,-10);//名字背景
		
		node.SetDimensions(240,35);
		node.type = UISprite.Type.Sliced;
		node.depth = 1;
		// Starts the slot empty, hiding the headers and the button just created.
		resetData();
	}
	public void OnClick(GameObject go)
	{
	}

	/// <summary>
	/// Updates only the aptitude label, leaving the name colour tier as it was.
	/// </summary>
	public void setAbility(int beastAbility)
	{
		zizhiLabel.text = LanUtil.getValue ("105424") + beastAbility;
	}
	//设置数据
	public void setData(PetDetailInfoVO vo)
	{
		// A null vo leaves the slot unchanged. The portrait id comes from the config key
		// "<petTypeID>.headPortrait".
		if(vo == null) return;
		this.currentVO = vo;//每个格子对应一个数据
		headImage.gameObject.SetActive(true);
		//界面刷新的时候调用
		if(setCall != null) setCall(id);
		
		int icon = 0;

			icon = JsonUtil.getInt(MountEvolutionConfig.getPetConfig(),vo.petTypeID+".headPortrait");
		headImage.Url = UrlManager.ModuleAtlasPath("petIcon",icon.ToString(),"uiatlas");

		// Wraps the name in the colour for its aptitude tier.
		petNameLabel.text = nameColor[nameColorValue(vo.beastAbility)]+vo.petName+"[-]";
		chengchangLabel.text = LanUtil.getValue ("105425") + vo.beastGrowth;
		zizhiLabel.text = LanUtil.getValue ("105424") + vo.beastAbility;

		attackLabel.text = LanUtil.getValue(110808) + vo.skySoulValue.ToString();//攻击心魂
		critLabel.text = LanUtil.getValue(110809) + vo.earthSoulValue.ToString();//暴击心魂
		targetLabel.text = LanUtil.getValue(110810) + vo.lifeSoulValue.ToString();//命中心魂

		labelProBg.gameObject.SetActive(true);
		lblProperty.gameObject.SetActive(true);
		labelProBg1.gameObject.SetActive(true);
		lblProperty1.gameObject.SetActive(true);
		updateBtn.gameObject.SetActive(true);
		isHaveValue = true;
	
		// Runs after currentVO is set, since ShowRedTip ignores calls on an empty slot.
		ShowRedTip(PetsPanel.isFuse);
	}

	/// <summary>
	/// Clears locally first, then tells listeners the fusion pet was removed.
	/// </summary>
	private void removeThis(object bc){

		resetData();
		AppFacade.getInstance().SendNotification("rRemoveFusePet");
	}

	/// <summary>
	/// Checks thresholds "aptitude.5" down to "aptitude.0" and returns the first tier met. With
	/// aptitude.4 = 80 and aptitude.3 = 60, a value of 70 fails 5 and 4 and returns 3. A value
	/// below every threshold returns -1.
	/// </summary>
	private int nameColorValue(int lvl){
		for (int i = 5; i >= 0; i--)
		{
			if (lvl >= JsonUtil.getInt(MountEvolutionConfig.getGrowUpConfig(),"aptitude."+i))
			{
				return i;
			}
		}
		return -1;
	}
	
	//重置职业背景显示
	public void resetData(){

		if(removeCall != null) removeCall(id);

			// Must come before currentVO is nulled; otherwise ShowRedTip returns early and the dot
			// stays visible.
			ShowRedTip(false);

			currentVO = null;
			isHaveValue = false;

			petNameLabel.text = "";
			zizhiLabel.text = "";
			chengchangLabel.text = "";
			attackLabel.text = "";
			targetLabel.text = "";
			critLabel.text = "";

			if (PetFuse.instance != null) {
				if(id == 1)
				PetFuse.instance.SetEffectActive(false);
			}

			labelProBg.gameObject.SetActive(false);
			lblProperty.gameObject.SetActive(false);
			labelProBg1.gameObject.SetActive(false);
			lblProperty1.gameObject.SetActive(false);
			updateBtn.gameObject.SetActive(false);

			if(headImage != null){
				headImage.gameObject.SetActive(false);
			}
	}

	/** 是否显示铸造吞噬界面小红点 */
	public void ShowRedTip(bool isShow){
		// Empty slots never show the dot. The sprite is created on the first show and only toggled
		// after that.
		if (currentVO == null) return;
		
		if(isShow)
		{
			if(pointForgeSoul == null){
				pointForgeSoul = UICreate.createUISprite(gameObject,"tipsIcon",178,-50);
				pointForgeSoul.depth = 5;
				pointForgeSoul.SetDimensions(15,15);
				pointForgeSoul.name = "redPoint";
			}else{
				pointForgeSoul.gameObject.SetActive(true);
			}
		}
		else
		{
			if(pointForgeSoul != null)
				pointForgeSoul.gameObject.SetActive(false);
		}
	}
	
	//释放
	public void dispose()
	{

		// Releases the portrait's loaded image.
		if(headImage != null)
		{
			headImage.Clean();
		}

		if(line1 != null) 
		{
			line1.Clean();
			line1 = null;
		}

		if(line2 != null) 
		{
			line2.Clean();
			line2 = null;
		}
	}
}
