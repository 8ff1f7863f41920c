/*
 * Builds a tab panel showing another player's pet and mount, with their stats, soul stars, skills
 * and 3D models. Start builds every widget and loads the config dictionaries. init then asks for
 * data through the "sOtherPetMountInfo" notification, or defers the request until the widgets
 * exist. setDataInfo fills the labels from a Proto50100031 message and starts async loads of the
 * pet and mount models. Their callbacks place each model from config and attach effects chosen by
 * mount grade. destroy releases the sprites, models and loaded resources, and skillList is static,
 * so all instances share it.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ITabbed members (isCreated, getTitle, getEnglishTitle) sit at the end; everything else is built
/// in Start and driven by init and setDataInfo.
/// </summary>
public class OtherCutePanel : MonoBehaviour, ITabbed
{
	/// <summary>
	/// Three rows of eight star sprites each, created in createChildren and recoloured by
	/// setDataInfo from the sky, earth and life soul values.
	/// </summary>
	private List<UISprite> skyStarList = null;
	private List<UISprite> landStarList = null;
	private List<UISprite> lifeStarList = null;
	
	/// <summary>
	/// Vertical drag list whose cells are PetSkillCell2; setDataInfo feeds it one Hashtable per
	/// skill.
	/// </summary>
	private AssemblyCSharp.DragList petsskilldraglist;
	private List<PetSkillCell2> petskillList;

	
	
	
	private UILabel aptitudeLab;
	private UILabel growUpLab;
	private UILabel lvlLab;
	private UILabel petNameLab;
	private UILabel capabilitylab;
	private UILabel gongjiLab;
	private UILabel mingzhongLab;
	private UILabel baojiLab;
	private UILabel gongjiGrowAdd;
	private UILabel mingzhongGrowAdd;
	private UILabel baojiGrowAdd;
	private UILabel gongjiSoulAdd;
	private UILabel mingzhongSoulAdd;
	private UILabel baojiSoulAdd;
	/// <summary>
	/// The three config dictionaries are loaded near the end of createChildren, so setDataInfo must
	/// not run before Start has finished.
	/// </summary>
	private Dictionary<string,object> growUpData = null;
	private Dictionary<string,object> petSoulData = null;
	private Dictionary<string,object> petData = null;
	private UILabel currentSkillLabel = null;
	private GameObject effectGo;
	private GameObject effectGo2;
	
	
	private UILabel m_nameLab; 
	private UILabel m_lvlLab; 
	private UILabel m_speedLab; 
	private UILabel m_attackLab; 
	private UILabel m_liftValueLab; 
	private UILabel m_defenseLab; 
	private UILabel m_critLab; 
	private UILabel m_tenacityLab; 
	private UILabel m_hitLab; 
	private UILabel m_dodgeLab; 
	
	/// <summary>
	/// Mount config, looked up both by grade and by model/shape name, in setDataInfo and the mount
	/// callbacks.
	/// </summary>
	private Dictionary<string,object> m_mountData;
	
	private GameObject content = null;
	private GameObject imgConteng = null;
	/// <summary>
	/// iscreatedOver and isWaiting form a handshake: init sets isWaiting if widgets are not built
	/// yet, and createChildren sends the pending request once it finishes.
	/// </summary>
	private bool iscreatedOver = false;
	private bool isWaiting = false;
	/// <summary>
	/// The model names are compared in setDataInfo to skip reloading the same model, and destroy
	/// uses them to unload the matching resources.
	/// </summary>
	public GameObject petModel=null;
	public GameObject mountModel=null;
	private string petModelName = "";
	private string mountModelName = "";
	
	private groupSprite Bg1=null;
	private UISprite  Bg=null;
	private UISprite leftTitleBg = null;
	private UISprite petBg = null;
	private UISprite mountBg=null;
	private UISprite mountModelBg = null;
	private groupSprite skillBg=null;
	private UISprite currentProperty = null;
	private UIAtlasSimpleBg soul = null;
	private UISprite petNameBg = null;
	private UIAtlasSimpleBg cellBg=null;
	private UILabel title;
	private UIAtlasSimpleBg petbg = null;
	private	UIAtlasSimpleBg  petModelBg=null;
	private UISprite mountTitleBg = null;


	/// <summary>
	/// NGUI colour prefixes indexed by the aptitude tier found in setDataInfo; six entries, so
	/// tiers above 5 have no colour.
	/// </summary>
	private string[] nameColor = new string[]{"[ffffff]","[07ff01]","[00deff]","[cc00ff]","[ffb400]","[ff0000]"};
	/// <summary>
	/// Makes sendMsg fire at most once per instance, even if init is called repeatedly.
	/// </summary>
	private bool isHaveSend = false;

	
	
	/// <summary>
	/// Static, so it is shared by every instance and replaced with a new list each time Start runs;
	/// destroy unloads one effect resource per id it holds and then clears it.
	/// </summary>
	public static List<int> skillList;

	//左边形象
	private UIAtlasSimpleBg  leftFigure=null;
	//右边形象
	private UIAtlasSimpleBg  rightFigure=null;

	/// <summary>
	/// Set in setDataInfo before the mount model finishes loading, so loadAllMountEffect (called
	/// from the load callback) sees the current grade.
	/// </summary>
	private int mountGrade=0;  //坐骑转生等级
	/// <summary>
	/// Unity calls Start once before the first frame; the GameObject name set here matches
	/// getEnglishTitle.
	/// </summary>
	private	void Start ()
	{
		skillList =new List<int>();
		name = "OtherCutePanel";
		
		// Builds all widgets synchronously, then flushes any request that init queued earlier.
		createChildren ();
		
		// Fixed offset of the whole panel inside its parent tab container.
		gameObject.transform.localPosition = new Vector3(101,-39,0);
	}
	
	/// <summary>
	/// Widgets go under two parents: content carries its own UIPanel for the text and value labels,
	/// and imgConteng holds backgrounds and static captions. Order matters only at the end, where
	/// iscreatedOver is set before the deferred sendMsg runs.
	/// </summary>
	protected  void createChildren ()
	{
		petModelName="";
		mountModelName ="";
		//底版
		content = UICreate.createGameObject(gameObject,0,0,0);
		content.name="content";
		content.AddComponent<UIPanel>();
		content.transform.localPosition = new Vector3(0,-30.3f,0);
		content.GetComponent<UIPanel>().depth= PopupUtil.getNewDepth();
		
		imgConteng = UICreate.createGameObject(gameObject,0,0,0);
		imgConteng.name="imgConteng";
		imgConteng.transform.localPosition = new Vector3(0,0,0.1f);
		
		UILabel titleLabel = UICreate.createLabel(content,"label",0,0,100,30,20);
		titleLabel.text = LanUtil.getValue(110330);
		titleLabel.name="titleLabel";
		titleLabel.spacingX = 4;
		titleLabel.color = new Color32(245,229,229,255);
		titleLabel.fontSize = 32;
		titleLabel.pivot = UIWidget.Pivot.Left;
		titleLabel.effectStyle = UILabel.Effect.Outline;
		titleLabel.depth = 2;
		titleLabel.transform.localPosition = new Vector3(19,35,0);
		
		
		
		//界面标题
		UILabel title1 = UICreate.createButtonLabel (imgConteng.gameObject, LanUtil.getValue(100387), 231, -62, 100, 30, 20);
		title1.name="title1";
		title1.effectStyle = UILabel.Effect.Outline;
		title1.effectColor=Color.black;
		title1.depth =10;
		title1.fontSize = 22;
		
		
		UILabel title2 = UICreate.createButtonLabel (imgConteng.gameObject, LanUtil.getValue(100388), 692, -62, 100, 30,20);
		title2.name="title2";
		title2.effectStyle = UILabel.Effect.Outline;
		title2.effectColor=Color.black;
		title2.depth =10;
		title2.fontSize = 22;
		
		//外框
		Bg1 = UICreate.creategroupSprite (imgConteng.gameObject, "defaultBaseboard7", 398, -272, 940, 480, 1, 2, 32, 25);
		Bg1.depth = 0;
		Bg1.name = "Bg";
		
		
		//左边底
		Bg = UICreate.createUISprite (imgConteng.gameObject, "titleBg6", 265, -398, null, null);
		Bg.SetDimensions (340, 36);
		Bg.depth=2;
		Bg.name="Bg2";
		
		//左边标题
		leftTitleBg = UICreate.createUISprite (imgConteng.gameObject, "titleBg4", 259, -61, null, null);
		leftTitleBg.name = "leftTitleBg";
		leftTitleBg.SetDimensions (586, 32);
		leftTitleBg.depth = 1;
				
		
		//靠背
		petBg = UICreate.createUISprite (imgConteng.gameObject, "defaultBoard3", 76, -226, null, null);
		petBg.SetDimensions (276, 284);
		petBg.depth = 1;
		petBg.name="petBg";
		
		//背景板
		petbg =UICreate.createUIAtlasSimpleBg (petBg.gameObject, UrlManager.ModuleAtlasPath("pet","bgMask","uiatlas"),0,0,1,1);
		petbg.depth=2;
		
		petModelBg = UICreate.createUIAtlasSimpleBg (imgConteng.gameObject, UrlManager.ModuleAtlasPath("pet","petBg","uiatlas"), 75, -316, 1, 1);
		petModelBg.SetDimensions (218, 116);
		petModelBg.name="petModelBg";
		petModelBg.depth =3;
		
		//坐骑靠背
		mountBg = UICreate.createUISprite (imgConteng.gameObject, "defaultBoard3", 725, -226, null, null);
		mountBg.SetDimensions (276, 284);
		mountBg.depth = 1;
		mountBg.name="mountBg";
		
		
		//坐骑  模型名称 背景板
		mountTitleBg = UICreate.createUISprite (mountBg.gameObject, "titleBg4",-5, 165, null, null);
		mountTitleBg.name = "mountModelBg2";
		mountTitleBg.SetDimensions (286, 32);
		mountTitleBg.depth = 2;
		
		//坐骑 模型等阶 背景板
		mountTitleBg = UICreate.createUISprite (mountBg.gameObject, "titleBg2",0, 105, null, null);
		mountTitleBg.name = "mountModelBg3";
		mountTitleBg.SetDimensions (205, 32);
		mountTitleBg.depth = 2;
		
		skillBg = UICreate.creategroupSprite (imgConteng.gameObject, "defaultBoard2", 259, -440, 640, 130, 2, 2, 121, 68);
		skillBg.depth = 1;
		skillBg.name = "skillBg";
		
		//右下角靠背
		UISprite rightBottomBg = UICreate.createUISprite (imgConteng, "defaultBoard6", 726, -440, null, null);
		rightBottomBg.name = "rightBottomBg";		
		rightBottomBg.SetDimensions (276, 130);
		
		
		
		//当前技能
		currentSkillLabel = UICreate.createButtonLabel (skillBg.gameObject, LanUtil.getValue(100389), -38, 40, 100, 30, 20);
		currentSkillLabel.name="currentSkillLabel";
		currentSkillLabel.depth = 3;
		currentSkillLabel.fontSize = 20;
		currentSkillLabel.effectStyle = UILabel.Effect.Outline;
		currentSkillLabel.effectColor=Color.black;
		
		
		//名字背板
		petNameBg = UICreate.createUISprite (imgConteng.gameObject, "titleBg6", 400, -101, null, null);
		petNameBg.name = "petNameBg";		
		petNameBg.SetDimensions (342, 30);
		petNameBg.depth=1;
		
		
		//材料板
		currentProperty = UICreate.createUISprite (imgConteng.gameObject, "defaultBoard4", 400, -243, null, null);
		currentProperty.SetDimensions (342, 248);
		currentProperty.depth=1;
		currentProperty.name="currentProperty";
		
		//当前属性
		UILabel currentpropertylab =UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(104919), -150, 98, 100, 30, 20);
		currentpropertylab.color = new Color(214/255.0f,204/255.0f,1);
		currentpropertylab.effectStyle = UILabel.Effect.Outline;
		currentpropertylab.depth = 2;

		//左边小块区域
		UISprite currentpropertyBg =UICreate.createUISprite(currentProperty.gameObject,"titleBg7",-110,98,null,null);
		currentpropertyBg.SetDimensions(100,32);
		currentpropertyBg.type = UISprite.Type.Sliced;
		currentpropertyBg.depth = 1;
		
		UILabel aptitudelab =UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(110519), -39, 98, 100, 30, 20);
		aptitudelab.effectStyle = UILabel.Effect.None;
		aptitudelab.depth = 2;
		
		UILabel growUplab =UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(110520), 34, 98, 100, 30, 20);
		growUplab.effectStyle = UILabel.Effect.None;
		growUplab.depth = 2;
		
		UILabel forcelab =UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(110521), 107, 98, 100, 30, 20);
		forcelab.effectStyle = UILabel.Effect.None;
		forcelab.depth = 2;
		
		// Base language key for the six stat row captions; the loop reads keys id+0 to id+5, i.e.
		// 110522 to 110527.
		int id= 110522;
		
		UISprite cutoff =UICreate.createUISprite(imgConteng,"cutoffRule",400,-162,null,null);
		cutoff.SetDimensions(320,3);
		cutoff.depth =2;
		// Six stat rows spaced 31 units apart: the stripe sits at y = -180-31*i on imgConteng and
		// the caption at 63-31*i inside currentProperty. For example, i=2 gives a stripe at -242
		// and a caption at 1.
		for(int i = 0; i < 6; i++)
		{
			UISprite cutoffRule =UICreate.createUISprite(imgConteng,"defaultBoard6",400,-180-31*i,null,null);
			cutoffRule.SetDimensions(320,29);
			cutoffRule.type = UISprite.Type.Sliced;
			cutoffRule.alpha = 125.0f/255.0f;
			cutoffRule.depth =2;			
			
			UILabel label =UICreate.createLabel(currentProperty.gameObject, LanUtil.getValue(id+i), -129, 63-31*i, 100, 30, 20);
			label.effectStyle = UILabel.Effect.None;
			label.depth = 2;			
		}
		
		//资质
		aptitudeLab = UICreate.createLabel(content,"",0,0,100,30,20);
		aptitudeLab.transform.localPosition = new Vector3(-50,-81,0);
		aptitudeLab.depth = 2;
		aptitudeLab.name = "aptitudeLab";
		aptitudeLab.effectStyle = UILabel.Effect.None;
		
		//成长
		growUpLab = UICreate.createLabel(content,"",0,0,100,30,20);
		growUpLab.name = "growUpLab";
		growUpLab.depth = 2;
		growUpLab.effectStyle = UILabel.Effect.None;
		growUpLab.transform.localPosition = new Vector3(-50,-106,0);
		
		//等级
		lvlLab = UICreate.createLabel(content,"",0,0,100,30,20);
		lvlLab.name = "lblLab";
		lvlLab.fontSize = 30;
		lvlLab.effectStyle = UILabel.Effect.None;
		lvlLab.pivot = UIWidget.Pivot.Right;
		lvlLab.transform.localPosition = new Vector3(195,-91,0);
		lvlLab.depth = 2;
		//战力
		capabilitylab = UICreate.createLabel(content,"0",0,0,100,30,20);
		capabilitylab.name = "capabilitylab";
		capabilitylab.effectStyle = UILabel.Effect.None;
		capabilitylab.transform.localPosition = new Vector3(20,-318,0);
		
		
		//名字
		petNameLab = UICreate.createLabel(content,LanUtil.getValue(102801),0,0,100,30,20);
		petNameLab.name = "petNameLab";
		petNameLab.pivot = UIWidget.Pivot.Center;
		petNameLab.effectStyle = UILabel.Effect.Outline;
		petNameLab.effectColor = new Color(147/255.0f,45/255.0f,205/255.0f);
		petNameLab.transform.localPosition = new Vector3(390,-72,0);
		
		//右边
		//攻击
		gongjiLab = UICreate.createLabel(content,"0",0,0,100,30,20);
		gongjiLab.name = "gongjiLab";
		gongjiLab.effectStyle = UILabel.Effect.None;
		gongjiLab.pivot = UIWidget.Pivot.Right;
		gongjiLab.transform.localPosition = new Vector3(401,-151,0);
		gongjiLab.depth = 2;
		
		//命中
		mingzhongLab = UICreate.createLabel(content,"0",0,0,100,30,20);
		mingzhongLab.name = "mingzhongLab";
		mingzhongLab.effectStyle = UILabel.Effect.None;
		mingzhongLab.pivot = UIWidget.Pivot.Right;
		mingzhongLab.transform.localPosition = new Vector3(401,-182,0);	
		mingzhongLab.depth = 2;
		
		//暴击
		baojiLab = UICreate.createLabel(content,"0",0,0,100,30,20);
		baojiLab.name = "baojiLab";
		baojiLab.effectStyle = UILabel.Effect.None;
		baojiLab.pivot = UIWidget.Pivot.Right;
		baojiLab.transform.localPosition = new Vector3(401,-216,0);	
		baojiLab.depth = 2;


//------------------------- 属性加成 ------------------------------
		//六个加成
		gongjiGrowAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		gongjiGrowAdd.name = "gongjiGrowAdd";
		gongjiGrowAdd.effectStyle = UILabel.Effect.None;
		gongjiGrowAdd.transform.localPosition = new Vector3(450,-149,0);
		gongjiGrowAdd.pivot = UIWidget.Pivot.Right;
		gongjiGrowAdd.depth = 2;
		
		mingzhongGrowAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		mingzhongGrowAdd.name = "mingzhongGrowAdd";
		mingzhongGrowAdd.effectStyle = UILabel.Effect.None;
		mingzhongGrowAdd.transform.localPosition = new Vector3(450,-182,0);
		mingzhongGrowAdd.pivot = UIWidget.Pivot.Right;
		mingzhongGrowAdd.depth = 2;
		
		baojiGrowAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		baojiGrowAdd.name = "baojiGrowAdd";
		baojiGrowAdd.effectStyle = UILabel.Effect.None;
		baojiGrowAdd.transform.localPosition = new Vector3(450,-216f,0);
		baojiGrowAdd.pivot = UIWidget.Pivot.Right;
		baojiGrowAdd.depth = 2;
		
		gongjiSoulAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		gongjiSoulAdd.name = "gongjiSoulAdd";
		gongjiSoulAdd.effectStyle = UILabel.Effect.None;
		gongjiSoulAdd.transform.localPosition = new Vector3(530,-149,0);
		gongjiSoulAdd.pivot = UIWidget.Pivot.Right;
		gongjiSoulAdd.depth = 2;
		
		mingzhongSoulAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		mingzhongSoulAdd.name = "mingzhongSoulAdd";
		mingzhongSoulAdd.effectStyle = UILabel.Effect.None;
		mingzhongSoulAdd.transform.localPosition = new Vector3(530,-182,0);
		mingzhongSoulAdd.pivot = UIWidget.Pivot.Right;
		mingzhongSoulAdd.depth = 2;
		
		baojiSoulAdd = UICreate.createLabel(content,"+0",0,0,100,30,20);
		baojiSoulAdd.name = "baojiSoulAdd";
		baojiSoulAdd.effectStyle = UILabel.Effect.None;
		baojiSoulAdd.transform.localPosition = new Vector3(530,-216,0);
		baojiSoulAdd.pivot = UIWidget.Pivot.Right;
		baojiSoulAdd.depth = 2;
		
		skyStarList = new List<UISprite>();
		landStarList = new List<UISprite>();
		lifeStarList = new List<UISprite>();
		// 24 stars split into three rows of eight: index 0-7 sky, 8-15 land, 16+ life. x =
		// 28*column+338, and rows sit at y -229, -261 and -293. For example, i=10 is column 2 at
		// x=394 in landStarList. z -0.01 places them just in front of the labels.
		for(int i=0;i<24;i++)
		{
			UISlicedSprite slicedSprite = NGUITools.AddWidget<UISlicedSprite>(content);
			slicedSprite.depth = 2;
			slicedSprite.pivot = UIWidget.Pivot.TopLeft;
			slicedSprite.name = LanUtil.StringProfile ("Tempfeather"+i);
			slicedSprite.atlas = MyUISettings.atlas;
			// Every star starts at tier sprite 0 until setDataInfo picks the real tier.
			slicedSprite.spriteName = "petSoulStar0";
			slicedSprite.MakePixelPerfect ();
			
			if(i<8)
			{
				slicedSprite.transform.localPosition =  new Vector3(28*i+338 ,-229,-0.01f);
				skyStarList.Add(slicedSprite);
			}
			
			if(i>=8&&i<16)
			{
				slicedSprite.transform.localPosition =   new Vector3(28*(i-8)+338 ,-261,-0.01f);
				landStarList.Add(slicedSprite);
			}
			
			if(i>=16)
			{
				slicedSprite.transform.localPosition =   new Vector3(28*(i-16)+338 ,-293,-0.01f);
				lifeStarList.Add(slicedSprite);
			}
			
		}
		
		
		
		petsskilldraglist = new AssemblyCSharp.DragList(gameObject,new Vector4(210,0,525,90),AssemblyCSharp.DragList.Vertical,"dragList");
		petsskilldraglist.setCell<PetSkillCell2>(100,105,1,1,83);
		petsskilldraglist.setLocation(50,-459,0);
		petsskilldraglist.setBarVisible(false);
		petsskilldraglist.depth = PopupUtil.getNewDepth();
		petsskilldraglist.autoShowAndHideEffect(50, 40);
		
		//配置
		growUpData = MountEvolutionConfig.getGrowUpConfig ();
		petSoulData = MountEvolutionConfig.getSoulConfig ();
		petData = MountEvolutionConfig.getPetConfig ();


		//------------------  右边属性列表  -----------------

		m_lvlLab = UICreate.createLabel(content,"",736,-89,100,30,20);
		m_lvlLab.name = "m_lvlLab";
		m_lvlLab.effectStyle = UILabel.Effect.None;
		
		m_nameLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_nameLab.name = "m_nameLab";
		m_nameLab.effectStyle = UILabel.Effect.None;
		m_nameLab.pivot = UIWidget.Pivot.Center;
		m_nameLab.transform.localPosition = new Vector3(685,-90,0);
		
		m_speedLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_speedLab.name = "m_speedLab";
		m_speedLab.effectStyle = UILabel.Effect.None;
		m_speedLab.transform.localPosition = new Vector3(596,-366,0);
		
		m_liftValueLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_liftValueLab.name = "m_liftValueLab";
		m_liftValueLab.effectStyle = UILabel.Effect.None;
		m_liftValueLab.transform.localPosition = new Vector3(596,-396,0);
		
		m_attackLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_attackLab.name = "m_attackLab";
		m_attackLab.effectStyle = UILabel.Effect.None;
		m_attackLab.transform.localPosition = new Vector3(596,-424,0);
		
		m_defenseLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_defenseLab.name = "m_defenseLab";
		m_defenseLab.effectStyle = UILabel.Effect.None;
		m_defenseLab.transform.localPosition = new Vector3(596,-453,0);
		
		m_critLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_critLab.name = "m_critLab";
		m_critLab.effectStyle = UILabel.Effect.None;
		m_critLab.transform.localPosition = new Vector3(739,-366,0);
		
		m_tenacityLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_tenacityLab.name = "m_tenacityLab";
		m_tenacityLab.effectStyle = UILabel.Effect.None;
		m_tenacityLab.transform.localPosition = new Vector3(739,-396,0);
		
		m_hitLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_hitLab.name = "m_hitLab";
		m_hitLab.effectStyle = UILabel.Effect.None;
		m_hitLab.transform.localPosition = new Vector3(739,-424,0);
		
		m_dodgeLab = UICreate.createLabel(content,"",0,0,100,30,20);
		m_dodgeLab.name = "m_dodgeLab";
		m_dodgeLab.effectStyle = UILabel.Effect.None;
		m_dodgeLab.transform.localPosition = new Vector3(739,-453,0);

		// Keyed both by mount grade (stat list, grade name) and by model name (placement, effect
		// points).
		m_mountData = MountEvolutionConfig.getConfig();

		//------------------  右边属性列表  -----------------

		iscreatedOver = true;
		if (isWaiting)
		{
			isWaiting = false;
			sendMsg ();
		}
	}
	/// <summary>
	/// Entry point from the tab host; if Start has not built the widgets yet, the request is queued
	/// via isWaiting instead of being sent.
	/// </summary>
	public void init()
	{
		if (petModel != null)
		{
		}

		if( mountModel != null )
		{
		}
		
		if (iscreatedOver)
		{
			sendMsg ();
		}
		else
		{
			isWaiting = true;
		}
	}

	/// <summary>
	/// Posts the notification that asks for the other player's pet and mount info; the reply is
	/// expected to arrive through setDataInfo.
	/// </summary>
	private	void sendMsg ()
	{
		if (isHaveSend)
		{
			return;
		}
	
		isHaveSend = true;
		AssemblyCSharp.AppFacade.getInstance().SendNotification("sOtherPetMountInfo");
	}

	/// <summary>
	/// Tears down in this order: drop sprite references, dispose star sprites, destroy both model
	/// instances, clean atlas-backed backgrounds, then unload atlas, skill effect and model
	/// resources. The model names are read at the end, so they must still hold the last loaded
	/// names when this runs.
	/// </summary>
	public void destroy ()
	{
		Bg = null;
		skillBg = null;	
		petNameBg = null;
		DestoryUtil.disposeUISprite(skyStarList);
		skyStarList=null;
		DestoryUtil.disposeUISprite(landStarList);
		landStarList=null;
		DestoryUtil.disposeUISprite(lifeStarList);
		lifeStarList=null;
		
		if (petModel != null)
		{
			UnityEngine.Object.Destroy (petModel.gameObject);
			petModel = null;
		}
		
		if( mountModel != null )
		{
			UnityEngine.Object.Destroy (mountModel.gameObject);
			mountModel = null;
		}
		
		if( petBg != null )
		{
			petBg = null;
		}
		
		if( petbg != null )
		{
			petbg.Clean();
			petbg = null;
		}
		
		if( petModelBg != null )
		{
			petModelBg.Clean();
			petModelBg = null;
		}
		
		if( mountModelBg != null )
		{
			
			mountModelBg = null;
		}
		
		if( currentProperty != null )
		{
		currentProperty = null;
		}
		
		if( soul != null )
		{
			soul.Clean();
			soul = null;
		}
		
		if( cellBg != null )
		{
			cellBg.Clean();
			cellBg = null;
		}

		// Unloads the pet and payPage UI atlas resources by path.
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("pet", "uiatlas"));
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath("payPage", "uiatlas"));
			
		int i = 0;
		int lenght = skillList.Count;
		for( i = 0 ; i < lenght ; i++ )
		{
			AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath(skillList[i].ToString(), "effects/petMount"));
		}
		skillList.Clear();
		
		// Unloads each model resource by the name recorded in setDataInfo; an empty name (nothing
		// loaded) still builds a path and is passed to removeResource.
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath(mountModelName, "mounts"));
		AssemblyCSharp.LoadManager.getInstance().removeResource(UrlManager.ModelPath(petModelName, "mounts"));
	}

	public	void dispose ()
	{
	}

	
	/// <summary>
	/// Fills every label from one server message, then loads or reuses the models. Requires
	/// createChildren to have run, because the labels and the growUpData, petData and m_mountData
	/// dictionaries are created there.
	/// </summary>
	public void setDataInfo (Proto.Proto50100031 obj)
	{
		aptitudeLab.text = LanUtil.getValue(100390)+obj.ability;
		growUpLab.text = LanUtil.getValue(100391)+obj.growth;
		lvlLab.text = obj.beast_level+LanUtil.getValue(100660);
		capabilitylab.text = LanUtil.getValue(100392)+obj.beast_force;
		// Name colour tier: walk the "aptitude" threshold list from the last entry down to index 1
		// and take the first tier whose threshold ability reaches. For example, with 6 thresholds
		// where ability meets entry 3 but not 4 or 5, the name gets nameColor[3]. Index 0 is never
		// tested, so below every threshold the label keeps its previous text.
		int num = (AssemblyCSharp.JsonUtil.getMiniObject(growUpData,"aptitude")as List<object>).Count;
		for(int i=num-1;i>0;i--)
		{
			//资质大于他必须大于当前名字级别配置的表
			if(obj.ability>=AssemblyCSharp.JsonUtil.getInt(growUpData,"aptitude."+i))
			{
				petNameLab.text = nameColor[i]+obj.beast_name;
				break;
			}
		}
		
		// Each cell gets the raw skill entry plus the pet level and its position, under keys
		// listdata, beastLvl and currentIndex.
		List<object> skillarr = new List<object>();
		for(int i = 0;i<obj.skill_set.Count;++i)
		{
			Hashtable temptable = new Hashtable();
			temptable["listdata"] =obj.skill_set[i];
			temptable["beastLvl"] = obj.beast_level;
			temptable["currentIndex"] = i;
			skillarr.Add(temptable);
		}
		petsskilldraglist.setListData(skillarr);
		
		
		
		//魔晶

		string soulname = "petSoulStar";
		// Each soul value spreads across eight stars: value/8 is the base tier, and the first
		// value%8 stars get one tier higher. For example, sky_soul=19 gives 19/8=2 and 19%8=3, so
		// stars 0-2 use petSoulStar3 and stars 3-7 use petSoulStar2. A value of 0 leaves all stars
		// at petSoulStar0.
		for(int i = 0;i<8;++i)
		{
			if(i<obj.sky_soul%8)
			{
				skyStarList[i].spriteName = soulname+(obj.sky_soul/8+1);
			}
			else
			{
				skyStarList[i].spriteName = soulname+(obj.sky_soul/8);
			}
			
			if(i<obj.earth_soul%8)
			{
				landStarList[i].spriteName = soulname+(obj.earth_soul/8+1);
			}
			else
			{
				landStarList[i].spriteName = soulname+(obj.earth_soul/8);
			}
			
			if(i<obj.life_soul%8)
			{
				lifeStarList[i].spriteName = soulname+(obj.life_soul/8+1);
			}
			else
			{
				lifeStarList[i].spriteName = soulname+(obj.life_soul/8);
			}
		}
		
		gongjiLab.text = obj.attack.ToString();
		mingzhongLab.text = obj.hit.ToString();
		baojiLab.text = obj.crit.ToString();
		// Growth bonuses are looked up by the growth value as key, taking entries 0, 1 and 2 of
		// its property list for attack, hit and crit.
		gongjiGrowAdd.text = AssemblyCSharp.JsonUtil.getInt(growUpData,obj.growth+".property.0").ToString();
		mingzhongGrowAdd.text = AssemblyCSharp.JsonUtil.getInt(growUpData,obj.growth+".property.1").ToString();
		baojiGrowAdd.text = AssemblyCSharp.JsonUtil.getInt(growUpData,obj.growth+".property.2").ToString();
		// The soul bonus pairs are attack with sky_value, hit with life_value and crit with
		// earth_value, in that order.
		gongjiSoulAdd.text = obj.sky_value.ToString();
		mingzhongSoulAdd.text =obj.life_value.ToString();
		baojiSoulAdd.text = obj.earth_value.ToString();
		
		
		// The mount stat block comes from the config entry for the current grade. Its
		// currentProperty list must hold at least eight values, read by index 0-7 below.
		Dictionary<string,object> mountData  = AssemblyCSharp.JsonUtil.getMiniObject(m_mountData,obj.mount_grade.ToString()) as Dictionary<string,object>;
		mountGrade = obj.mount_grade;

		m_lvlLab.text = AssemblyCSharp.JsonUtil.getString(mountData,"name")==null ? "":AssemblyCSharp.JsonUtil.getString(mountData,"name") ;

		// The mount name comes from the shape entry, not the grade entry; a missing name shows as
		// empty.
		m_nameLab.text =  AssemblyCSharp.JsonUtil.getString(m_mountData,obj.mount_shape.ToString()+".name") ?? "";

		List<object> list = mountData["currentProperty"] as List<object> ;

		// Speed is the only mount stat shown with a percent sign.
		m_speedLab.text = LanUtil.getValue(104901)+list[0]+"%";
		
		m_liftValueLab.text = LanUtil.getValue(104902)+list[1];
		
		m_attackLab.text = LanUtil.getValue(104903)+list[2];
		
		m_defenseLab.text = LanUtil.getValue(104904)+list[3];
		
		m_critLab.text = LanUtil.getValue(104905)+list[4];
		
		m_tenacityLab.text =LanUtil.getValue(104906)+list[5];
		
		m_hitLab.text =LanUtil.getValue(104907)+list[6];
		
		m_dodgeLab.text = LanUtil.getValue(104908)+list[7];


		//宠物
		if (petModelName == AssemblyCSharp.JsonUtil.getString(petData,obj.beast_sort+".modelID"))
		{
			petModel.GetComponent<Animator> ().SetInteger ("action",0);
		}
		else
		{
			petModelName = AssemblyCSharp.JsonUtil.getString(petData,obj.beast_sort+".modelID");
			AssemblyCSharp.LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(petModelName, "mounts"), loadPetComplete);
		}
		
		//坐骑
		// 骑乘坐骑
		if (mountModelName == obj.mount_shape.ToString())
		{
			mountModel.GetComponent<Animator> ().SetInteger ("action",0);
		}
		else
		{
			mountModelName = obj.mount_shape.ToString();
			AssemblyCSharp.LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(mountModelName, "mounts"),loadMountComplete,mountModelName);
		}
	}
	
	/// <summary>
	/// Replaces any previous pet instance with a new one from the loaded bundle, then places it
	/// from petData. Position subtracts 70 on x and 100 on y from the config, so posX 10, posY 0
	/// lands at (-60,-100). It then attaches effects and unloads the bundle by url.
	/// </summary>
	private void loadPetComplete(AssemblyCSharp.LoadParam param)
	{
		if( petModel != null )
		{
			GameObject.Destroy(petModel);
		}
		
		// The instantiate position is overwritten two lines later once the model is parented, so
		// only localPosition below takes effect.
		petModel = GameObject.Instantiate(param.assetbundle.Load(petModelName, typeof(GameObject)),gameObject.transform.localPosition, Quaternion.identity) as GameObject;
		petModel.transform.parent = gameObject.transform;
		petModel.transform.eulerAngles = new Vector3(AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".angleX"),AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".angleY"),AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".angleZ"));
		petModel.transform.localPosition = new Vector3(AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".posX")-70,AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".posY")-100,AssemblyCSharp.JsonUtil.getInt(petData,petModelName+".posZ"));
		petModel.transform.localScale = new Vector3(AssemblyCSharp.JsonUtil.getFloat(petData,petModelName+".scaleX"),AssemblyCSharp.JsonUtil.getFloat(petData,petModelName+".scaleY"),AssemblyCSharp.JsonUtil.getFloat(petData,petModelName+".scaleZ"));

		// 载入雕像特效

		LoadPetEffects (petModelName);
		
		AssemblyCSharp.LoadManager.getInstance().removeResource(param.url);
	}
	
	/// <summary>
	/// Replaces any previous mount instance and places it from mount config. Y and Z angles are
	/// negated, and x is posX + 390 + a per-model offset. For example, "600000003" with posX 0
	/// gives x = 320. Effects are chosen before the transform is set, using mountGrade from
	/// setDataInfo.
	/// </summary>
	public void loadMountComplete(AssemblyCSharp.LoadParam param)
	{
		if( mountModel != null )
		{
			GameObject.Destroy(mountModel);
		}
		mountModel = GameObject.Instantiate(param.assetbundle.Load(mountModelName, typeof(GameObject)),gameObject.transform.localPosition, Quaternion.identity) as GameObject;
		mountModel.transform.parent = gameObject.transform;
		Dictionary<string,object> mountData =	MountEvolutionConfig.getConfig();

		// Despite its name, offsetZ is added to the x position; models not listed keep 0.
		int offsetZ = 0;
		if (mountModelName == "600000002")
		{
			offsetZ = -50;
		}else if (mountModelName == "600000003")
		{
			offsetZ = -70;
		}else if (mountModelName == "600000004")
		{
			offsetZ = -25;
		}else if (mountModelName == "600000009")
		{
			offsetZ = -28;
		}else if (mountModelName == "600000010")
		{
			offsetZ = -30;
		}

		loadAllMountEffect ();
		mountModel.transform.eulerAngles = new Vector3(AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".angleX"),AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".angleY")*-1,AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".angleZ")*-1);
		mountModel.transform.localPosition = new Vector3(AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".posX")+390+offsetZ,AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".posY"),AssemblyCSharp.JsonUtil.getInt(mountData,mountModelName+".posZ"));
		mountModel.transform.localScale = new Vector3(AssemblyCSharp.JsonUtil.getFloat(mountData,mountModelName+".scaleX"),AssemblyCSharp.JsonUtil.getFloat(mountData,mountModelName+".scaleY"),AssemblyCSharp.JsonUtil.getFloat(mountData,mountModelName+".scaleZ"));
		
		AssemblyCSharp.LoadManager.getInstance().removeResource(param.url);
	}
	/******************* 骑乘宠物特效展示 ********************************/	
	
	private void LoadPetEffects( string petModelName )
	{
		Dictionary<string, object> petData = MountEvolutionConfig.getPetConfig();
		if( petData == null ) return;
		List<object> effectArrayList = AssemblyCSharp.JsonUtil.getMiniObject(petData, petModelName + ".petPoint") as List<object>;
		if( effectArrayList == null ) return;
		for( int i = 0 ; i < effectArrayList.Count ; i++ )
		{
			EffectVO effectVo = new EffectVO();
			List<object> effectArr = effectArrayList[i] as List<object>;
			effectVo.point = effectArr[0].ToString();
			effectVo.effect = "GUI_CW_" + effectArr[1].ToString();
			AssemblyCSharp.LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(effectVo.effect, "mounts/effects"), LoadPetEffectsCompelete, effectVo);
		}
	}
	
	/// <summary>
	/// Attaches a loaded pet effect under root/root_renwu/&lt;point&gt; on the current pet model,
	/// at zero local offset, rotation and unit scale. Nothing is attached when
	/// RankModelPanel.instance is null or the point is not found.
	/// </summary>
	private void LoadPetEffectsCompelete( AssemblyCSharp.LoadParam param )
	{
		EffectVO effectVo = param.customParam as EffectVO;
		string point = effectVo.point;
		string effect = effectVo.effect;
		if(RankModelPanel.instance ==null)
			return ;
		Transform petPoint = petModel.transform.FindChild ("root/root_renwu/" + effectVo.point);
		if( petPoint == null )
		{
		}
		else
		{
			GameObject go = GameObject.Instantiate(param.assetbundle.Load(effectVo.effect, typeof(GameObject))) as GameObject;
			go.transform.parent = petPoint;
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = Vector3.zero;
			go.transform.localScale = Vector3.one;
			EffectUitl.resetShader(go.transform, false);
		}
	}
	/******************* 骑乘宠物特效展示 ********************************/
	
	private void loadAllMountEffect()
	{
		int maxMountConfig = 600000010;
		
		int modelNum = 0;
		// A non-numeric name leaves modelNum at 0. Then (0-600000001)*9 wraps in the default
		// unchecked context, making defaultIndex -1105032709, so any non-negative grade takes the
		// mountPoint7 branch.
		int.TryParse (mountModelName,out modelNum);
		
		int defaultIndex = (modelNum - 600000001) * 9 + 4;
		
		if (modelNum >= maxMountConfig)
		{
			defaultIndex = (maxMountConfig - 600000001) * 9 + 4;
			modelNum = maxMountConfig;
		}
		
		List<object> mountPointArr;
		if(mountGrade >= defaultIndex && mountGrade < defaultIndex+3)
		{
			mountPointArr = AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig(),mountModelName + ".mountPoint") as List<object>;
			
			HideMountPoint (false);

			HideAnimator (true);
		}
		else if(mountGrade >= defaultIndex+3)
		{
			mountPointArr = AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig(),mountModelName + ".mountPoint7") as List<object>;
			
			HideMountPoint (true);
			
			HideAnimator (true);
		}
		else 
		{
			mountPointArr = null;
		
			HideMountPoint (false);
			
			HideAnimator (false);
			
		}
		
		if( mountPointArr != null )
		{
			List<object> tempArr;
			int length = mountPointArr.Count;
			string effectName;
			string effectPath;
			for( int i = 0 ; i < length; i++ )
			{
				tempArr = mountPointArr[i] as List<object>;
				effectName = tempArr[1].ToString();
				// Entries with an empty effect name are skipped. Each load carries its effect name
				// and attach point in a string dictionary for loadMountEffectCompelete.
				if( effectName == "" ) continue;
				Dictionary<string, string> comParam = new Dictionary<string, string>();
				comParam["effectName"] = string.Format ("GUI_ZQ_{0}",effectName);
				comParam["effectPoint"] = tempArr[0].ToString();
				effectPath = UrlManager.ModelPath(string.Format ("GUI_ZQ_{0}",effectName), "mounts/effects");
				AssemblyCSharp.LoadManager.getInstance().LoadSceneUnity3d(effectPath, loadMountEffectCompelete, comParam);
			}
		}
	}
	
	/// <summary>
	/// Both branches look up name directly under the mount root, so point does not change the
	/// result. is_hide goes straight to Animator.enabled, so true enables the animator.
	/// </summary>
	private void HideAnima(string point , string name , bool is_hide)
	{
		Transform child;
		if (point == "") 
		{
			child = mountModel.transform.FindChild (name);
		}
		else
		{
			child = mountModel.transform.FindChild (name);
		}
		
		if (child != null)
			child.gameObject.GetComponent<Animator> ().enabled = is_hide;
	}
	
	/// <summary>
	/// As in HideAnima, pos does not affect the lookup, and is_hide is passed straight to
	/// SetActive, so true shows the child.
	/// </summary>
	private void HidePoint(string pos , string name , bool is_hide)
	{
		Transform child ;
		if (pos == "") 
		{
			child = mountModel.transform.FindChild (name);
		} 
		else
		{
			child = mountModel.transform.FindChild (name) ;
		}
		
		if (child != null)
			child.gameObject.SetActive (is_hide);
	}
	
	/// <summary>
	/// Applies the flag to every [pos, name] pair in the model's "point" config list; both entries
	/// must be strings or the casts throw.
	/// </summary>
	private void HideMountPoint(bool is_hide)
	{
		if (AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig (), mountModelName + ".point") != null) 
		{
			List<object> point1 = AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig (), mountModelName + ".point") as List<object>;
			
			for (int i = 0; i < point1.Count; i++) 
			{
				List<object> point2 = point1 [i] as List<object>;
				HidePoint ((string)point2 [0], (string)point2 [1], is_hide);
			}
		}
	}
	
	/// <summary>
	/// Same pattern over the model's "animator" list, toggling Animator components through
	/// HideAnima.
	/// </summary>
	private void HideAnimator(bool is_hide)
	{
		if (AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig (), mountModelName + ".animator") != null) 
		{
			List<object> point1 = AssemblyCSharp.JsonUtil.getMiniObject (MountEvolutionConfig.getConfig (), mountModelName + ".animator") as List<object>;
			
			for (int i = 0; i < point1.Count; i++) 
			{
				List<object> point2 = point1 [i] as List<object>;
				HideAnima ((string)point2 [0], (string)point2 [1], is_hide);
			}
		}
	}
	
	/// <summary>
	/// Attaches a loaded mount effect. An empty point means the model root, "rootLayer" means
	/// root_renwu, and any other value means root_renwu/&lt;point&gt;; mount paths omit the "root/"
	/// prefix that pet effects use. A missing point is logged, and a bundle without the named asset
	/// is ignored.
	/// </summary>
	public void loadMountEffectCompelete(AssemblyCSharp.LoadParam param)
	{
		Dictionary<string, string>  comParam = param.customParam as Dictionary<string, string> ;
		string point = comParam ["effectPoint"];
		string effect = comParam ["effectName"];
		if( mountModel == null ) return;
		Transform mountPoint;
		if (point == "") 
		{
			mountPoint = mountModel.transform;
		}
		else 
		if (point == "rootLayer") 
		{
			mountPoint = mountModel.transform.Find ("root_renwu/");
		}
		else
		{
			mountPoint = mountModel.transform.Find ("root_renwu/" + point);
		}
		
		if( mountPoint == null )
		{
			Debug.Log("找到不坐骑特效挂点：" + point);
		}
		else
		{
			if( param.assetbundle.Load(effect, typeof(GameObject)) == null ) return;
			GameObject go = GameObject.Instantiate(param.assetbundle.Load(effect, typeof(GameObject))) as GameObject;
			go.name = effect;
			go.transform.parent = mountPoint;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector3.zero;
			go.transform.localRotation = new Quaternion(0,0,0,0);
			EffectUitl.resetShader(go.transform, false);
		}
	}

	/** 界面是否创建了 */
	public bool isCreated ()
	{
		return true;
	}

	/** Tab名称 */
	public string getTitle ()
	{
		return LanUtil.getValue(100904);
	}
	public string getEnglishTitle ()
	{
		return "OtherCutePanel";
	}
}
