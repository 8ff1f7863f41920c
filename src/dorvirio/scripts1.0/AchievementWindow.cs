/*
 * Builds the achievement panel: a progress bar for one configured stat, a paged strip of category
 * balls, and a draggable list of one category's achievements. OnStart builds the widgets,
 * registers a mediator and sends "sGetAchievementInfo". The reply data comes back through
 * setTypeData, which fills the progress labels, counts finished achievements per category, builds
 * the ball strip once, and picks a category to show through setListData. Paging shifts the strip's
 * clip panel by 696 units per page. Reward effects form a chain: a flying effect, then an impact
 * effect 0.5s later, then removeEffect, which destroys both and unloads the URLs collected in
 * UrlList.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 成就面板
/// </summary>

public class AchievementWindow : Window
{

    /// <summary>
    /// Prefix for the ball child names; CreateBallList joins it with the ball's index.
    /// </summary>
    private const string NAME_CELL = "Cell";

	/// <summary>
	/// Created in OnStart and removed by name in destroy, so destroy expects OnStart to have run.
	/// </summary>
	private AchievementMediator mediator;


	//成就列表
	private DragList achieveList;

	/// <summary>
	/// URLs of effect bundles loaded by OnMoveComplete; removeEffect unloads each one and then
	/// clears the list.
	/// </summary>
	public List<string> UrlList=new List<string>();

	/**配置文件数据*/
	private Dictionary<string,object> objData;

	/**当前列表数据*/
	private List<object> currList;
	
	private UILabel proText;//最大进度
    private UILabel currproText;//当前进度
	private UILabel proTipText;//提示
    
    private UISprite expBg;

    /**背景图片*/
    private UISprite bgImage;
    /**进度图片*/
    private UIAtlasSimpleBg processBgImage;
    
    private UIAtlasUIFilledSprite processImage;
    
    private UIAtlasSimpleBg processLight;
    
    private CustomInlayButton rightArrowsIcon;
    private CustomInlayButton leftArrowsIcon;
    
    
    /// <summary>
    /// Clip rectangle (x, y, width, height) of the ball strip; its x is the base that
    /// SetBallListPage adds each page offset to.
    /// </summary>
    private Vector4 ballListVec;
    
    /// <summary>
    /// Ball i belongs to entry i of the config's "achieve_type" list. setTypeData and setListData
    /// both index it that way, so it must be filled before they touch it.
    /// </summary>
    private List<AchievementListBall> ballList;
    
    /// <summary>
    /// Once this is set, later calls to CreateBallList return at once, so the strip is built only
    /// one time.
    /// </summary>
    private GameObject BallPanel;
    
    /// <summary>
    /// Clipping panel of the ball strip; SetBallListPage needs CreateBallList to have created it.
    /// </summary>
    private UIPanel uiPanel;
   
	/**实例*/
	public static  AchievementWindow instance;
	/**特效放置节点*/
	public GameObject effectParent;
	
	/**成就页数*/
	public static int currentPage = 1;
	
	/// <summary>
	/// Number of six-ball pages, worked out in setTypeData.
	/// </summary>
	private int pageCount;

	/**飞往进度条特效*/
	private GameObject flyEffect;
	/**碰撞后特效*/
	private GameObject pengEffect;

    /// <summary>
    /// Keeps the newest window in the static instance; the effect callbacks reach effectParent
    /// through it.
    /// </summary>
    public AchievementWindow()
	{
		z =-600;
		instance =this;
	}
	
	/// <summary>
	/// ballList is created before the mediator is registered and the info request is sent, because
	/// the reply runs setTypeData, which adds to and indexes that list.
	/// </summary>
	protected override void OnStart ()
	{
		setWidgetsAreStatic(false);
		ballList=new List<AchievementListBall>();
		initUI();
		mediator= new AchievementMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sGetAchievementInfo");
	}

    /// <summary>
    /// Runs only while the window is shown. It releases the atlas-backed widgets, the balls, the
    /// arrows and the list, then unregisters the mediator and unloads the achievement atlas.
    /// </summary>
    public override void destroy()
	{
		if (!isShow) return;
		if (bgImage != null)
		bgImage = null;

		if(processBgImage)
		{
			processBgImage.Clean();
			processBgImage=null;
		}
		
		if (expBg != null)
		expBg = null;
		
		if (processLight != null)
		{
			processLight.Clean();
			processLight=null;
		}

		if(processImage != null)
		{
			processImage.Clean();
			processImage=null;
		}

		// Each ball releases its own atlas images before the list is dropped.
		if(ballList!= null && ballList.Count>0)
		{
			AchievementListBall ball;
			int len=ballList.Count;
			for(int i=0;i<len;i++)
			{
				ball=ballList[i];
				ball.clean();
			}
			ballList.Clear();
			ballList=null;
		}
		
		if (rightArrowsIcon != null)
		{
			rightArrowsIcon.dispose();
			rightArrowsIcon=null;
		}
		
		if (leftArrowsIcon != null)
		{
			leftArrowsIcon.dispose();
			leftArrowsIcon=null;
		}
		
		if(achieveList!=null)
		{
			achieveList.dispose();
			achieveList=null;
		}

		// currentPage is static and outlives the window, so it is reset here for the next opening.
		currentPage = 1;
		
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		LoadManager.getInstance ().removeResource (UrlManager.ModelPath("achievement","uiatlas"));
        base.destroy();
    }

    /**界面初始化*/
	protected void initUI()
	{
		// With no config the widgets stay null and objData is never set.
		if(AchievementConfig.getConfig()==null){
			return;
		}
		objData = AchievementConfig.getConfig();
		setSize (1038,598);
		gameObject.name="achievement";
		GameObject tabs = new GameObject("ButtonList");
		tabs.layer = content.layer;
		tabs.transform.parent = content.transform;
		tabs.AddComponent<ButtonList>().setType((int)ButtonList.ListType.RANKING, "achievement");
		
		effectParent = UICreate.createGameObject(content,0,0,0);
		effectParent.name = "effects";
		
		bgImage=UICreate.createUISprite(content,"defaultBaseboard3",583,-342);
		bgImage.name = "rightBg";
		bgImage.SetDimensions(762,350);
		
		expBg=UICreate.createUISprite(content,"defaultBoard3",111,-278);
		expBg.SetDimensions(165,473);
		expBg.name="leftBg";
		expBg.depth = 0;
		
		processBgImage=UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("achievement","processBg","uiatlas"),110,-304,1,1,0);
		processBgImage.setDepth(1);
		
		// The fill sprite is 294 tall; setTypeData uses the same 294 to place the light marker
		// along it.
		processImage=UICreate.createUIAtlasUIFilledSprite(content,UrlManager.ModuleAtlasPath("achievement","processBgBlood","uiatlas"),110,-348,78,294);
		processImage.setDepth(2);
		
		processLight=UICreate.createUIAtlasSimpleBg(content,UrlManager.ModuleAtlasPath("achievement","processLight","uiatlas"),110,0,1,1,0);
		processLight.setDepth(3);
		
		proText=UICreate.createLabel(content,"",111,-79,100,30);
		proText.name="proText";
		proText.pivot=UIWidget.Pivot.Center;
		proText.transform.localScale=new Vector3(1,1,1);
		proText.effectStyle=UILabel.Effect.Shadow;
		proText.depth = 4;
		proText.fontSize=20;
		proText.alignment=NGUIText.Alignment.Center;
		proText.transform.localPosition=new Vector3(111,-79,0);
		
		currproText=UICreate.createLabel(content,"",111,-276,100,30);
		currproText.name="currproText";
		currproText.pivot=UIWidget.Pivot.Center;
		currproText.transform.localScale=new Vector3(1,1,1);
		currproText.depth = 5;
		currproText.effectStyle=UILabel.Effect.Shadow;
		currproText.fontSize=20;
		currproText.alignment=NGUIText.Alignment.Center;
		currproText.transform.localPosition=new Vector3(111,-276,0);
		
		proTipText=UICreate.createNormalLabel(content,"",587,-156,410,30,20);
		proTipText.name="proTipText";
		proTipText.pivot=UIWidget.Pivot.Center;
		proTipText.depth = 6;
		proTipText.color=new Color32((byte)62,(byte)36,(byte)45,(byte)255);
		proTipText.transform.localPosition=new Vector3(587,-156,0);
		
		rightArrowsIcon=UICreate.createCustomInlayButton(content,"rightArrow","arrow","arrow","arrow",945,-90,OnRightClick,"MyUISettings",true);
		rightArrowsIcon.setDepth(2);
		leftArrowsIcon=UICreate.createCustomInlayButton(content,"leftArrow","arrow","arrow","arrow",213,-90,OnLeftClick,"MyUISettings",true);
		leftArrowsIcon.setDepth(2);

		// Mirroring the x scale turns the right-arrow art so it points left.
		leftArrowsIcon.setScale(new Vector3(-1,1,1));
		
		ballListVec = new Vector4(579,-85,697,118);
		
		//初始化列表
		achieveList=new DragList(content,new Vector4(418,-180,752,350),DragList.Horizontal,"achieveList");
		achieveList.setCell<AchievementListItem>(110,739,1,1,420,-63);
		achieveList.setLocation(163,-165);
		achieveList.setBarVisible(false);
		achieveList.isHorizontalPage=false;
		
		// Keeps the list drawn above this window's own widgets.
		achieveList.depth=getParentDepth()+2;
		achieveList.isNeedToLoadLastData = true;
	}
	
	private void OnLeftClick(GameObject go)
	{
		// There is no bound check here. SetBallListPage hides the arrow on the first and last
		// pages, which keeps currentPage between 1 and pageCount.
		currentPage--;
		SetBallListPage(currentPage);
	}
	
	private void OnRightClick(GameObject go)
	{
		currentPage++;
		SetBallListPage(currentPage);
	}
	
	/// <summary>
	/// Moves the panel left by the offset and moves its clip x right by the same amount, so the
	/// visible window stays in place while the next slice scrolls into it. For page 3 the offset is
	/// 1392, so the panel x is -1392 and the clip x is 579 + 1392 = 1971.
	/// </summary>
	public void SetBallListPage(int pageIndex)
	{
		//每一页的偏移量等于滚动条设计的宽度-UI面板的宽度
		int offset = 696 * (pageIndex - 1);
		uiPanel.transform.localPosition = new Vector3(-offset,uiPanel.transform.localPosition.y,0);
		uiPanel.baseClipRegion = new Vector4(ballListVec.x+offset,uiPanel.baseClipRegion.y,uiPanel.baseClipRegion.z,uiPanel.baseClipRegion.w);

		leftArrowsIcon.gameObject.SetActive(currentPage > 1);
		rightArrowsIcon.gameObject.SetActive(currentPage < pageCount);
	}
	
	
	
	/// <summary>
	/// Builds one ball per category entry under a horizontal UIGrid with cells 116 wide. Six balls
	/// take 6 × 116 = 696 units, which is the width of one page.
	/// </summary>
	private void CreateBallList(List<object> v)
	{
		if(BallPanel != null)
		return;
	    
		BallPanel = UICreate.createGameObject(content.gameObject,0,0,0);
		BallPanel.name = "BallPanel";
		uiPanel = BallPanel.AddComponent<UIPanel>();
		uiPanel.depth = PopupUtil.getNewDepth();
		uiPanel.baseClipRegion = ballListVec;
		uiPanel.clipping = UIDrawCall.Clipping.SoftClip;
		uiPanel.clipSoftness = new Vector2(4,4);
		
		GameObject grid = UICreate.createGameObject(BallPanel,288,-85,0);
		grid.name = "Grid";
		
		Vector3 GridCountNumber = new Vector3(90,100,0);  
		
		UIGrid uiGrid = grid.AddComponent<UIGrid>();
		uiGrid.arrangement = UIGrid.Arrangement.Horizontal;
		uiGrid.cellWidth = 116;
		Transform parent = grid.transform;
		for(int i = 0;i < v.Count;i++)
		{
			GameObject childOne = new GameObject(LanUtil.StringProfile(new string[]{NAME_CELL,i.ToString()}));
			AchievementListBall img = childOne.AddComponent<AchievementListBall>();
			img.data = v[i];
			
			childOne.transform.parent = parent;
			childOne.transform.localScale = Vector3.one;

			//针对图标绑定的点击范围过大做的处理
			BoxCollider col =  childOne.AddComponent<BoxCollider>();
			// Sets the click area of each ball to 90 × 100.
			col.size = GridCountNumber;
			ballList.Add(img);
		}
		
		// Asks the grid to lay out the children it just received.
		uiGrid.repositionNow = true;
		BallPanel.transform.localScale = Vector3.one;
		grid.transform.localScale = Vector3.one;
	}
	
   	/**
	 * 设置类别数据
	 */ 
	public void setTypeData(object data)
	{
		// Reads "achList" (a list of AchievementListItemVO) and "pro_value" from the reply, plus
		// "show_prop_amount", "show_prop_name" and "achieve_type" from the config.
		Hashtable dict=data as Hashtable;

		
		currList=dict["achList"] as List<object>;
		float max=float.Parse(objData["show_prop_amount"].ToString());
		float curr=float.Parse(dict["pro_value"].ToString());
		
		
		
		proText.text=LanUtil.getValue("100356")+IntensifyUtil.switchProStringToName(objData["show_prop_name"].ToString())+"\n"+max;
		
		currproText.text=LanUtil.getValue("100357")+"\n"+curr.ToString();
		
		
		processImage.setFillAmount(curr/max);
		
		
		// The bar fill above is not clamped, but the light marker's ratio is held between 0.03 and
		// 0.98 so it stays on the bar.
		float process = (float)curr/max;
		
		if(process <= 0.03f)
		{
			process = 0.03f;
		}
		else if(process >= 0.98f)
		{
			process = 0.98f;
		}
		
		// The y position is process × 294 − 496. For curr 50 and max 100 that gives 0.5 × 294 −
		// 496 = −349; at the clamps it ranges from about −487 to −208.
		processLight.setLocation(110,process*294-496,0);
		
		proTipText.text=string.Format(LanUtil.getValue("100355"),IntensifyUtil.switchProStringToName(objData["show_prop_name"].ToString()));
		
		//*****************************设置成就列表***********************************//
		List<object> achievementType =objData["achieve_type"] as List<object>;
		List<object> listDatas;
		// Only finished entries (is_done == 1) count toward each ball's finishNum.
		List<object> listData=currList.FindAll(findDone);
		listDatas=new List<object>();
		// Six categories fit on a page. For example, 14 types give ceil(2.33) = 3 pages.
		pageCount = Mathf.CeilToInt(achievementType.Count /6f);
		
		int len=listData.Count;
		
		//设置类别列表
		int type;
		// Builds one {finishNum, type} table per category in config order, so entry i lines up
		// with ballList[i].
		for(int i=0;i<achievementType.Count;i++)
		{
			Hashtable typeDict= new Hashtable();
			int count=0;
			type=Convert.ToInt32(achievementType[i]);
			for(int j=0;j<len;j++)
			{
				if(type==(listData[j] as AchievementListItemVO).type ) count+=1;
			}
			typeDict["finishNum"]=count;
			typeDict["type"]=type;
			listDatas.Add(typeDict);
		}
		
		currentPage = 1;
		
		if(pageCount == 1)
		rightArrowsIcon.gameObject.SetActive(false);
		
		//如果只有一页就不读底下某个条，否则则读取第1个面板
		leftArrowsIcon.gameObject.SetActive(currentPage > 1);
		rightArrowsIcon.gameObject.SetActive(currentPage < pageCount);
		CreateBallList(listDatas);
		
		// By default the first configured type is selected, so "achieve_type" must not be empty.
		int selectType=Convert.ToInt32(achievementType[0]);
		bool isFirstHave=true;
		
		//判断是否有从任务等窗口过来的要求选择指定成就
		if(AchievementUtil.currType!= -1)
		{
			// A type asked for by another window overrides the automatic choice. It is used up by
			// resetting it to -1, and with isFirstHave false the loop below selects nothing.
			selectType=AchievementUtil.currType;
			AchievementUtil.currType=-1;
			isFirstHave=false;
		}
		
		//有可以领取的就显示那个类型,否则显示第0个类型
		for(int i=0;i<achievementType.Count;i++)
		{
			// setListData is called here only to test whether a type has claimable entries. Each
			// call still clears the list, moves the highlight and sets currentPage, and the call
			// after the loop overrides all of that.
			type=Convert.ToInt32(achievementType[i]);
			if(setListData(type))
			{
				if(isFirstHave) 
				{
					selectType=type;
					isFirstHave=false;
					ballList[i].setBgLight(true);
					break;
				}
			}
		}
		
		// Fills the list for the chosen type and sets currentPage to that type's page;
		// SetBallListPage then scrolls to it and updates the arrows.
		setListData(selectType,true);
		SetBallListPage(currentPage);
	}
	

	/**设置列表数据*/
	public bool setListData(int type,bool isSetList=false)
	{
		// The list is emptied on every call, including test calls; only a call with isSetList true
		// fills it again.
		achieveList.setListData(new List<object>());
		List<object> achievementType =objData["achieve_type"] as List<object>;
		int len=achievementType.Count;
		for(int i=0;i<len;i++)
		{
			if(Convert.ToInt32(achievementType[i])==type){
				ballList[i].setBgLight(true);
				// Page of the ball at index i. For i = 6, ceil(7/6) = 2.
				currentPage = Mathf.CeilToInt((i+1)/6f);
			}
			else ballList[i].setBgLight(false);
		}
		bool isHave=false;
		
		List<object> tempAList0=new List<object>();
		List<object> tempAList1=new List<object>();
		List<object> tempAList2=new List<object>();
		
		tempAList0 = currList.FindAll(findAwardStatus0);
		tempAList1 = currList.FindAll(findAwardStatus1);
		tempAList2 = currList.FindAll(findAwardStatus2);
		
		List<object> listData=new List<object>();
		
		// Entries are ordered claimable first (award_status 1), then status 0, then status 2. The
		// return value is true only when this type has claimable entries.
		for(int i=0;i<tempAList1.Count;i++)
		{
			if((tempAList1[i] as AchievementListItemVO).type==type) 
			{
				listData.Add(tempAList1[i]);
				isHave=true;
			}
		}
		for(int i=0;i<tempAList0.Count;i++)
		{
			if((tempAList0[i] as AchievementListItemVO).type==type) 
			listData.Add(tempAList0[i]);
		}
		for(int i=0;i<tempAList2.Count;i++)
		{
			if((tempAList2[i] as AchievementListItemVO).type==type) 
			listData.Add(tempAList2[i]);
		}
		
		if(isSetList)
		{
			achieveList.setListData(listData);
			// Dragging is turned on only when there are more than three entries.
			achieveList.uiDPanel.enabled=listData.Count<=3?false:true;
		}
			
		return isHave;
	}
	

	/// <summary>
	/// FindAll predicates; each casts to AchievementListItemVO and checks one status field.
	/// </summary>
	private bool findAwardStatus0(object vo)
	{
		if((vo as AchievementListItemVO).award_status==0) 
			return true;
		else 
			return false;
	}
	
	private bool findAwardStatus1(object vo)
	{
		if((vo as AchievementListItemVO).award_status==1) 
			return true;
		else 
			return false;
	}
	
	private bool findAwardStatus2(object vo)
	{
		if((vo as AchievementListItemVO).award_status==2) 
			return true;
		else 
			return false;
	}
	
	private bool findDone(object vo)
	{
		if((vo as AchievementListItemVO).is_done==1) 
			return true;
		else 
			return false;
	}
	
	/**飞往进度条的特效*/
	 public void loadFlyEffectComplete(LoadParam param)
	{
		//小星星飞到进度条下特效
		if(flyEffect != null)
		{
			UnityEngine.Object.Destroy(flyEffect);
		}
		// Loads the flying effect from the bundle and starts it to the right of the progress bar.
		flyEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("Chengjiu_lingqu2",typeof(GameObject))) as GameObject;
		EffectUitl.resetShader(flyEffect.transform,false);
		flyEffect.name = "flyEffect";
		flyEffect.transform.parent = gameObject.transform;
		flyEffect.transform.localScale = Vector3.one;
		flyEffect.transform.localPosition = new Vector3(890-2,-348+90,-10);
		// The bundle is unloaded as soon as the object has been instantiated from it.
		LoadManager.getInstance().removeResource(param.url);
		
		// Setting the parent keeps the world position, so the start point chosen under the window
		// root is kept.
		flyEffect.transform.parent=instance.effectParent.transform;
		// Flies in one second to (110, −335), the same point where loadPengEffect places the
		// impact effect.
		iTween.MoveTo(flyEffect,iTween.Hash("position",new Vector3(110,-335,-10),"time",1.0f,"islocal",true));
		// The impact effect starts loading halfway through the flight.
		Invoke("OnMoveComplete",0.5f);
	}
	 
	private void OnMoveComplete()
	{
		LoadManager.getInstance().LoadSceneUnity3d (UrlManager.ModelPath("Chengjiu_lingqu3","effects/achievementEffect"), loadPengEffect, null, null, null, 2);
		// The URL is recorded so that removeEffect unloads it later.
		UrlList.Add(UrlManager.ModelPath("Chengjiu_lingqu3","effects/achievementEffect"));
	}
	 
	/**碰撞后的特效*/
	private void loadPengEffect(LoadParam param)
	{
		if(pengEffect != null)
		{
			UnityEngine.Object.Destroy (pengEffect);
		}
		
		pengEffect = UnityEngine.Object.Instantiate(param.assetbundle.Load("Chengjiu_lingqu3",typeof(GameObject))) as GameObject;
		EffectUitl.resetShader(pengEffect.transform,false);
		pengEffect.name = "pengEffect";
		pengEffect.transform.parent=instance.effectParent.transform;
		pengEffect.transform.localScale = Vector3.one;
		pengEffect.transform.localPosition = new Vector3(110,-335,-10);
		// removeEffect is registered on the default frame timer and removes itself when it runs.
		FrameTimerManager.getInstance("default").add(40,0,removeEffect);
		LoadManager.getInstance().removeResource(param.url);

		 // Once the impact appears, the flying effect is no longer needed.
		 if(flyEffect != null)
		 {
			 UnityEngine.Object.Destroy(flyEffect);
		 }
	 }
	 
	 public void removeEffect()
	 {
		// Also destroys the button effect kept in AchievementListItem's static field.
		if(AchievementListItem.btnEffect != null)
		{
			UnityEngine.Object.Destroy(AchievementListItem.btnEffect);
		}
		if(flyEffect != null)
		{
			UnityEngine.Object.Destroy(flyEffect);
		}
		
		if(pengEffect != null)
		{
			UnityEngine.Object.Destroy(pengEffect);
		}
		// Unregisters itself so the frame timer does not call it again.
		FrameTimerManager.getInstance("default").remove(removeEffect);
		
		if(UrlList != null && UrlList.Count > 0)
		{
			int len = UrlList.Count;
			for(int i=0;i<len;i++)
			{
				LoadManager.getInstance().removeResource(UrlList[i]);
			}
			UrlList.Clear();
		}
	 }
}

/**成就列表球*/
public class AchievementListBall : MonoBehaviour
{
       
	/// <summary>
	/// In this class the field hides the inherited Object.name, so name refers to this label.
	/// </summary>
	private UILabel name;
	private UILabel targetText;
	private UIAtlasSimpleBg finishImage;
	private UISprite bgImage;
	private UISprite selectImage;
	private UIAtlasSimpleBg iconImage;
	private Hashtable currData;
	
	private Dictionary<string, object> objData;
	private Dictionary<string,object> typedata;
	private UIAtlasUIFilledSprite processImage;
	private bool selected=false;
		
    /// <summary>
    /// Set by CreateBallList before Start runs; holds a Hashtable with "type" and "finishNum".
    /// </summary>
    public object data;
			
    /// <summary>
    /// Builds the ball's widgets, then fills them 0.1s later through setData.
    /// </summary>
    void Start()
    {
		objData= AchievementConfig.getConfig();
		
		finishImage=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("achievement","listCompleteTip","uiatlas"),0,3,92,44,-0.1f);
		finishImage.setDepth(5);

		processImage=UICreate.createUIAtlasUIFilledSprite(gameObject,"",0,0,73,73);
		processImage.setDepth(1);
		
		name=UICreate.createColorLabel(gameObject,"",0,-36,100,30);
		name.depth = 7;
		name.name="name";
		name.gradientBottom=new Color32((byte)210,(byte)169,(byte)173,(byte)255);
		name.effectStyle=UILabel.Effect.Outline;
		name.effectColor=new Color32((byte)62,(byte)36,(byte)45,(byte)255);
		
		name.pivot=UIWidget.Pivot.Center;
		name.transform.localPosition=new Vector3(0,-44,0);
		targetText=UICreate.createLabel(gameObject,"",0,0,100,30);
		targetText.name="targetText";
		targetText.pivot=UIWidget.Pivot.Center;
		targetText.depth = 4;
		targetText.transform.localPosition=Vector3.zero;
		targetText.effectStyle=UILabel.Effect.Outline;
		
		bgImage=UICreate.createUISprite(gameObject,"hangBtnNormal",0,0);
		
		selectImage=UICreate.createUISprite(gameObject,"hangBtnClick",0,0);
		selectImage.depth = 1;
		// setBgLight can run before Start, when the widgets do not exist yet; only the flag is
		// stored then, and it is applied here.
		selectImage.gameObject.SetActive(selected);
		
		iconImage=UICreate.createUIAtlasSimpleBg(gameObject,UrlManager.ModuleAtlasPath("achievement","101000","uiatlas"),0,0);
		iconImage.setDepth(2);

		gameObject.AddComponent<UIEventListener>().onClick=onAllClick;

		Invoke("setData",0.1f);
	}
	
	private void setData()
	{
		currData=data as Hashtable;
		
		
		
		// The unboxing cast works because setTypeData stores "type" as an int. Some groups of four
		// types share one icon.
		switch((int)currData["type"])
		{
			case 101000:
			case 102000:
			case 103000:
			case 104000:
				iconImage.Url = UrlManager.ModuleAtlasPath("achievement",currData["type"].ToString(),"uiatlas");
				break;
			case 107000:
			case 108000:
			case 109000:
			case 110000:
				iconImage.Url = UrlManager.ModuleAtlasPath("achievement","107000","uiatlas");
				break;
			case 111000:
			case 112000:
			case 113000:
			case 114000:
				iconImage.Url = UrlManager.ModuleAtlasPath("achievement","111000","uiatlas");
				break;
			default:
				iconImage.Url = UrlManager.ModuleAtlasPath("achievement",currData["type"].ToString(),"uiatlas");
				break;
		}

		// Config entry for this type; if there is none, the labels stay empty.
		typedata=JsonUtil.getMiniObject(objData ,currData["type"].ToString()) as Dictionary<string,object>;
		
		if(typedata==null) return;
		
		name.text=typedata["name"].ToString();
		
		// A partly done category shows "finished/total", for example "3/5". A finished one hides
		// the text and shows the complete badge.
		if(Convert.ToInt16(currData["finishNum"])<(typedata["detail"] as List<object>).Count)
		{
			targetText.text=Convert.ToInt16(currData["finishNum"])+"/"+(typedata["detail"] as List<object>).Count;
			setFinish(false);
		} else {
			targetText.text="";
			setFinish(true);
		}
		
		// The ratio picks one of four quarter-level images, for example 0.6 gives level3, and also
		// sets the fill.
		float ff=float.Parse(currData["finishNum"].ToString())/float.Parse((typedata["detail"] as List<object>).Count.ToString());
		if(ff <= 0.25f)
		{
			processImage.Url =UrlManager.ModuleAtlasPath("achievement","level1","uiatlas");
		}else if(ff <= 0.5f)
		{
			processImage.Url =UrlManager.ModuleAtlasPath("achievement","level2","uiatlas");
		}
		else if(ff <= 0.75f)
		{
			processImage.Url =UrlManager.ModuleAtlasPath("achievement","level3","uiatlas");
		}
		else
		{
			processImage.Url =  UrlManager.ModuleAtlasPath("achievement","level4","uiatlas");
		}
		processImage.setFillAmount((float)ff);
	}
	
	private void onAllClick(GameObject gameObject)
	{
		AudioUtil.playClickBtnSound();
		// currData stays null until setData has run.
		AppFacade.getInstance().SendNotification("clickAchievement_Type_List",Convert.ToInt32(currData["type"]));
	}
	
	public void setBgLight(bool light)
	{
		selected = light;
		
		if(bgImage != null && selectImage != null)
		{
			selectImage.gameObject.SetActive(light);
		}
	}
	
	private void setFinish(bool finish)
	{    
		finishImage.gameObject.SetActive(finish);
	}
	

	/// <summary>
	/// Releases only the two atlas-backed images.
	/// </summary>
	public void clean()
	{
		if(finishImage != null)
		{
			finishImage.Clean();
			finishImage=null;
		}
		if(processImage != null)
		{
			processImage.Clean();
			processImage=null;
		}
	}
}
