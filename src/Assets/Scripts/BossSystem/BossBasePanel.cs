/*
 * Shows a boss-browsing panel: a horizontal list of bosses for one floor, a 3D model of the
 * selected boss, its detail labels, six reward icons, a respawn countdown and an action button.
 * rEnterBossPage loads a floor's boss list from InfoVO, fills object_list for the drag list, and
 * selects the first boss. rBossData switches the selection when a list item is chosen. Boss models
 * load asynchronously through LoadBoss and OnLoadedBoss and are cached in boss_hs by boss id.
 * OnClickHandler branches on the selected boss's color value to enter a scene, auto-route the
 * player or show an alert. createChildren must run before any of these because they write to the
 * widgets it builds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

public class BossBasePanel : MonoBehaviour, ITabbed
{
	
		public UILabel my_label;
		public DragList dragList;
		public bool isInitOver = false;
		private int currentPage = 1; 
		private int totalPages;

    private UISprite bottomBg;
	private groupSprite bottomBg1;
	private groupSprite rightBg;
    protected Button m_button;
    private UILabel lbl_location;  //地点
    private UILabel lbl_tip;       //Boss描述
    private UILabel lbl_boss_level;   //推荐等级
    private UILabel lbl_boss_need;   //需求
    private UILabel lbl_boss_time;   //生存时间
    private UILabel lbl_time;    //剩余时间
	private UILabel lbl_shutdown;  //终结者
	private UIAtlasSimpleBg line;
	private UIAtlasSimpleBg line1;
	private UILabel title;
	private UILabel title2;
	
	private UISprite back1;
	private UISprite back2;

    private int m_id;
    protected List<int> id_list;
    private bool is_load = false;
    private bool is_init = false;
    private object configRoot;
    private ThingData[] thingData;
    private GameObject boss;
    private UILabel nextrewardTimeText;
    private UILabel lbl_need;   //可挑战
    private UILabel lbl_cishu;   //剩余次数
    private Hashtable enterdata;
    private int te = 0;
    private List<int> is_true_point = new List<int>();
    /// <summary>
    /// Id of the model most recently requested by LoadBoss; OnDestroy resets it to 0 so that loads
    /// finishing after destruction are ignored.
    /// </summary>
    protected long chooseid = 0; 
    /// <summary>
    /// Same ProtoBossVO objects as proto_boss_list, boxed as object for dragList.setListData;
    /// GetNowIndex indexes both lists interchangeably.
    /// </summary>
    public List<object> object_list;
    private List<ProtoBossVO> proto_boss_list;
    /// <summary>
    /// Scene pixel position stored when the player auto-routes toward a color-3 boss; it is static,
    /// so the value outlives this panel.
    /// </summary>
    public static Vector2 Target = new Vector2(0f, 0f);
    
    private TileList tempTileList; //存储TILELIST
	/// <summary>
	/// Cached as a side effect of GetNowIndex.
	/// </summary>
	public int now_index=0;  //当前ID对应的下标
	public long now_id=0;
    private int time;
    private UILabel noBossTip;
    /// <summary>
    /// Parameters for the "sEnterScene" notification, built by OnClickHandler and read later by the
    /// open and buy alert callbacks.
    /// </summary>
    private Hashtable hs;
    /// <summary>
    /// Floor last passed to rEnterBossPage, reused by DelaySetAgain for its retry.
    /// </summary>
    private int floor;
	
	private List<GameObject> boss_list = new List<GameObject>();
	/// <summary>
	/// Loaded boss models keyed by boss id; at most one of them is active at a time.
	/// </summary>
	private Hashtable boss_hs = new Hashtable();
	/// <summary>
	/// Visibility table read by LabelActive: the row is the boss color value (0 to 4) and the
	/// column is the position in lbl_list (7 entries). For example, row 1 shows only lbl_boss_level
	/// (column 0) and nextrewardTimeText (column 6).
	/// </summary>
	private bool[,] active = new bool[,] { { true, true, true, true, false, false, false },
																					 { true, false, false, false, false, false, true },
																					 { true, false, false, false, true, true,true },
																					 { true, false, false, false, false, false, true},
																					 { true, false, false, false, false, false, true }};
	/// <summary>
	/// Order matters: createChildren adds labels in the column order of the active table.
	/// </summary>
	private List<UILabel> lbl_list = new List<UILabel>();
	private int[] tool = new int[6];
	/// <summary>
	/// Six reward icons, created lazily by rEnterBossPage and reused by rBossData.
	/// </summary>
	private ToolImage[] toolimage = new ToolImage[6];
	private int scene_id = -1;
	/// <summary>
	/// Set by DelaySetAgain so that an empty floor is retried only once.
	/// </summary>
	private bool isInit=false;
	/// <summary>
	/// Last id handled by rBossData; a repeated click on the same boss returns early.
	/// </summary>
	private int bossSingle = 0;
	
	
    /// <summary>
    /// Builds the widgets once. When a model has already loaded, it restarts the countdown for the
    /// current boss. If the subclass reports a pending refresh through getRefresh, it clears the
    /// flag and reloads the page for the floor given by getIndex. The base class returns false from
    /// getRefresh, so it never refreshes.
    /// </summary>
    public virtual void init()
	{
		if (!is_init)
		{
			createChildren();
		}
		
        if (is_load)
        {

			GameObject go=boss_hs[now_id] as GameObject;
			ProtoBossVO VO=object_list[GetNowIndex(now_id)] as ProtoBossVO;
            FrameTimerManager.getTimer("default").remove(OnSecondTimer);
            // Remaining seconds = time_tick + born_time - cur_tick. For example, 1000 + 300 - 1200
            // gives 100 seconds. A zero or negative result shows the "no countdown" text instead
            // of starting the timer.
            int cur_seconds;
            cur_seconds = InfoVO.Instance.time_tick + VO.born_time - GlobalVar.cur_tick;
				
			SetCountDown(cur_seconds,VO.BossId);
			
			if (getRefresh())
			{
				SetRefresh(false);
				Refresh(getIndex());
			}
        }
		
    }

    /// <summary>
    /// Creates every child widget at fixed local coordinates. It sets is_init, so init does not
    /// rebuild the widgets.
    /// </summary>
    protected virtual void createChildren()
	{
        this.gameObject.transform.localScale = Vector3.one;
		my_label = UICreate.createLabel(this.gameObject, "a", 318, -163, 100, 30, 20);
		my_label.name = "a";

		dragList = new DragList(this.gameObject,new Vector4(0f,-213f,183f,487f),DragList.Horizontal,"dragList");
		dragList.setCell<DragItem> (70,156,1,1,0);
		dragList.setLocation (83,-45,-1);
		dragList.setBarVisible (false);

		dragList.depth = BossMainWindow.depth;

		nextrewardTimeText = UICreate.createNormalLabel(this.gameObject, "label", 0, 0, 100, 30, 20);
        nextrewardTimeText.name = "nextrewardTimeText";
        nextrewardTimeText.pivot = UIWidget.Pivot.TopLeft;
        nextrewardTimeText.transform.localPosition = new Vector3(735, -61, 0);
        nextrewardTimeText.depth = 3;
        nextrewardTimeText.overflowMethod = UILabel.Overflow.ResizeFreely;
        nextrewardTimeText.text = "";

        bottomBg = UICreate.createUISprite(this.gameObject,"defaultBaseboard3",430,-257);
        bottomBg.name = "bottomBg";
		bottomBg.SetDimensions(498,485);
        bottomBg.depth = 1;

        bottomBg1 = UICreate.creategroupSprite(this.gameObject,"defaultBoard3",430,-210,480,373,1,2,32,25);
		bottomBg1.name = "bottomBg1";
		bottomBg1.depth = 2;
		
	    rightBg = UICreate.creategroupSprite(this.gameObject,"defaultBaseboard7",845,-257,315,485,1,2,32,25);
		rightBg.name = "rightBg";
		rightBg.depth = 2;

        m_button = UICreate.createButton(this.gameObject, LanUtil.getValue(107813), 0, 0, 125, 54, 22);
        m_button.gameObject.name = "m_button";
        m_button.transform.localPosition = new Vector3(605, -436);
		
        m_button.onClick = OnClickHandler;
        m_button.effectStyle(UILabel.Effect.None, new Color(0, 0, 0, 0));
        m_button.setDepth(1);
        lbl_need = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_need.gameObject.name = "lbl_need";
        lbl_need.transform.localPosition = new Vector3(735, -102);
        lbl_need.effectStyle = UILabel.Effect.None;
        lbl_need.depth = 3;


		//可挑战次数
        lbl_cishu = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_cishu.gameObject.name = "lbl_cishu";
        lbl_cishu.transform.localPosition = new Vector3(735, -133);
        lbl_cishu.effectStyle = UILabel.Effect.None;
        lbl_cishu.depth = 3;


        lbl_boss_level = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_level.gameObject.name = "lbl_boss_level";
        lbl_boss_level.transform.localPosition = new Vector3(735, -40);
        lbl_boss_level.effectStyle = UILabel.Effect.None;
        lbl_boss_level.depth = 3;

		lbl_boss_need = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_need.gameObject.name = "lbl_boss_need";
        lbl_boss_need.transform.localPosition = new Vector3(735, -129);
        lbl_boss_need.effectStyle = UILabel.Effect.None;
        lbl_boss_need.depth = 3;

		// The collider and listener make the requirement label clickable; ClickDetail opens the
		// item detail.
		lbl_boss_need.gameObject.AddComponent<BoxCollider>().size=new Vector3(138,40,0);
		lbl_boss_need.gameObject.GetComponent<BoxCollider>().center=new Vector3(70,0,0);
		lbl_boss_need.gameObject.AddComponent<UIEventListener>().onClick = ClickDetail;

        lbl_boss_time = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_boss_time.gameObject.name = "lbl_boss_time";
        lbl_boss_time.transform.localPosition = new Vector3(735, -71);
        lbl_boss_time.effectStyle = UILabel.Effect.None;
        lbl_boss_time.overflowMethod = UILabel.Overflow.ResizeHeight;
        lbl_boss_time.SetDimensions(251,40);
        lbl_boss_time.depth = 3;

        lbl_time = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_time.gameObject.name = "lbl_time";
        lbl_time.pivot = UIWidget.Pivot.TopLeft;
        lbl_time.transform.localPosition = new Vector3(825, -56);
        lbl_time.effectStyle = UILabel.Effect.None;
        lbl_time.overflowMethod = UILabel.Overflow.ResizeHeight;
        lbl_time.SetDimensions(134,40);
        lbl_time.depth = 3;

		noBossTip = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        noBossTip.gameObject.name = "noBossTip";
        noBossTip.pivot = UIWidget.Pivot.Center;
        noBossTip.transform.localPosition = new Vector3(447, -201);
        noBossTip.effectStyle = UILabel.Effect.None;
        noBossTip.overflowMethod = UILabel.Overflow.ResizeFreely;
        noBossTip.depth = 3;
        noBossTip.gameObject.SetActive(false);

		//是否关闭
		lbl_shutdown = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_shutdown.gameObject.name = "lbl_shutdown";
        lbl_shutdown.transform.localPosition = new Vector3(830, -227);
        lbl_shutdown.effectStyle = UILabel.Effect.None;
        lbl_shutdown.depth = 3;
		
		// Adding a collider lets the last-killer name receive clicks, which open that player's
		// info through ShowWinerInfo.
		BoxCollider b = lbl_shutdown.gameObject.AddComponent<BoxCollider>();
		b.size = new Vector3(200,30,0);
		UIEventListener.Get(lbl_shutdown.gameObject).onClick = ShowWinerInfo;

        lbl_location = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_location.gameObject.name = "lbl_location";
        lbl_location.transform.localPosition = new Vector3(325, -436);
        lbl_location.effectStyle = UILabel.Effect.None;
        lbl_location.depth = 3;

        lbl_tip = UICreate.createLabel(this.gameObject, "", 0, 0, 100, 30, 20);
        lbl_tip.gameObject.name = "lbl_tip";
        lbl_tip.transform.localPosition = new Vector3(190, -486);
        lbl_tip.effectStyle = UILabel.Effect.None;
        lbl_tip.depth = 3;
        lbl_tip.fontSize = 16;

        line = UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("BossSystem","line","uiatlas"), 860,-156,272,3,0);
		line.depth = 3;

        line1 = UICreate.createUIAtlasSimpleBg(this.gameObject,UrlManager.ModuleAtlasPath("BossSystem","line","uiatlas"), 860,-249,272,3,0);
		line1.depth = 3;


		title = UICreate.createLabel(this.gameObject,"掉落奖励", 820,-273, 100, 30, 20);
		title.effectStyle = UILabel.Effect.Outline;
		title.effectColor = new Color32((byte)147,(byte)45,(byte)205,255);
		title.depth = 3;

		title2=UICreate.createLabel(this.gameObject,"上回终结者", 810,-180, 100, 30, 20);
		title2.effectStyle = UILabel.Effect.Outline;
		title2.effectColor = new Color32((byte)147,(byte)45,(byte)205,255);
		title2.depth = 3;
		back1 = UICreate.createUISprite(this.gameObject,"titleBg6",860,-273);
        back1.name = "back1";
		back1.SetDimensions(282,32);
        back1.depth = 2;

        back2 = UICreate.createUISprite(this.gameObject,"titleBg6",860,-180);
        back2.name = "back2";
		back2.SetDimensions(282,32);
        back2.depth = 2;

		// These seven labels are shown or hidden per boss color by LabelActive; their order must
		// match the columns of the active table.
		lbl_list.Add(lbl_boss_level);
		lbl_list.Add(lbl_boss_need);
		lbl_list.Add(lbl_boss_time);
		lbl_list.Add(lbl_time);
		lbl_list.Add(lbl_need);
		lbl_list.Add(lbl_cishu);
		lbl_list.Add(nextrewardTimeText);
		
        is_init = true;

    }
	//跳到最后一刀
	private void ShowWinerInfo(GameObject go){
		ProtoBossVO vo=object_list[GetNowIndex(now_id)] as ProtoBossVO;
		if(vo.last_role_id!=0)
		{
			
			OtherPlayerData.currentWantLookRoleID = vo.last_role_id;
			OtherPlayerData.lookType = 2;
			
			GameObject boss=boss_hs[now_id] as GameObject;
			boss.gameObject.SetActive(false);
			
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("otherPlayerInfo", 0, 0));
		}
		
		
	}
	/// <summary>
	/// Re-activates the cached model for now_id. If the model has not loaded yet, it only logs a
	/// message.
	/// </summary>
	public void showBossModel()
	{
		if (boss_hs[now_id] as GameObject != null)
		{
			(boss_hs[now_id] as GameObject).gameObject.SetActive(true);
		}
		else 
			DebugManager.Log("Boss model is null");
		
    }
	
	/// <summary>
	/// Starts an asynchronous model load for one boss. thingData is replaced on each call, so
	/// OnLoadedBoss reads the most recently requested entry.
	/// </summary>
	public void LoadBoss(long id){
			chooseid=id;
		
		        configRoot = ConfigManager.getInstance().getMiniJson("robot");
				thingData = new ThingData[1];
				LoadBossId(0,id);
	}
    /// <summary>
    /// Reads the material and model_src entries for the boss from the "robot" config. When
    /// model_src is missing, it falls back to srcCid. It then loads the asset bundle, passing the
    /// boss id as the custom parameter for the callback.
    /// </summary>
    private void LoadBossId(int i, long bossID)
    {
        thingData[i] = new ThingData();
        thingData[i].cid = bossID.ToString();
        object o = JsonUtil.getMiniObject(configRoot, bossID.ToString() + ".material");
        if (o != null)
            thingData[i].material = o.ToString();
        o = JsonUtil.getMiniObject(configRoot, bossID.ToString() + ".model_src");
        thingData[i].modelSrc = o != null ? o.ToString() : thingData[i].srcCid;

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(thingData[i].srcCid, thingData[i].category), OnLoadedBoss,
                 bossID);
    }
    /// <summary>
    /// Instantiates the loaded model under this panel. The hard-coded transform is then overwritten
    /// with per-boss angle, position and scale values from the "boss" config. Euler angles are set
    /// in world space; position and scale are local. The model is cached in boss_hs, all cached
    /// models are hidden, and only this one is shown.
    /// </summary>
    private void OnLoadedBoss(LoadParam param)
    {
		// chooseid is 0 after OnDestroy, so a load that finishes after the panel is gone creates
		// nothing.
		if(chooseid==0)
			return;
        long bossID = (long)param.customParam;


        boss = UnityEngine.Object.Instantiate(param.assetbundle.Load(thingData[0].modelSrc, typeof(GameObject))) as GameObject;

        int[] temp = new int[] { 70, 50, 60 };
        boss.transform.parent = this.gameObject.transform;

        boss.transform.localScale = new Vector3(1f, 1f, 1f);
		
		boss.transform.localEulerAngles=new Vector3(15f,180f,0);
		
		boss.transform.localPosition = new Vector3(424f,-364f,-213f);

        Dictionary<string, object> dic = (ConfigManager.getInstance().getMiniJson("boss") as Dictionary<string, object>);

        boss.transform.eulerAngles = new Vector3(JsonUtil.getInt(dic, bossID + ".angleX"),
                                                 JsonUtil.getInt(dic, bossID + ".angleY"),
                                                 JsonUtil.getInt(dic, bossID + ".angleZ"));

        boss.transform.localPosition = new Vector3(JsonUtil.getInt(dic, bossID + ".posX"),
                                                     JsonUtil.getInt(dic, bossID + ".posY"),
                                                        JsonUtil.getInt(dic, bossID + ".posZ"));
        boss.transform.localScale = new Vector3(JsonUtil.getFloat(dic, bossID + ".scaleX"),
                                                JsonUtil.getFloat(dic, bossID + ".scaleY"),
                                                JsonUtil.getFloat(dic, bossID + ".scaleZ"));

        //用编辑器创建并调试
        if (SDKPlatform.CUR_PLATFORM == SDKPlatformType.EDITOR_WIN)
        {
            TestModel test = TestModel.get(boss);
        }
		
		boss_hs.Add(bossID,boss);
		
		is_load=true;
		//找出当前Boss并显示
		
		foreach(GameObject go in boss_hs.Values)
		{

			go.SetActive(false);
		}
		
		GameObject g_o=boss_hs[bossID] as GameObject;
		g_o.SetActive(true);
		
		
    }
	
	/// <summary>
	/// Shows a cached model by hiding all others. For an id not seen yet, it starts a load, and
	/// OnLoadedBoss shows the model once it arrives.
	/// </summary>
	public void SelectBoss(long id){
		if(!boss_hs.ContainsKey(id)){
			LoadBoss(id);
		}else{
			foreach(GameObject go in boss_hs.Values){
				go.SetActive(false);
			}
			
			GameObject boss=boss_hs[id] as GameObject;
			boss.SetActive(true);
		}
		
	}
    /// <summary>
    /// Acts on the selected boss according to its color value. It first stores that value as the
    /// player's floor in InfoVO and PlayerPrefs. The enter-scene request uses floor = color + 1.
    /// Color 0 asks for confirmation and checks whether the player has item "204000001". Colors 1
    /// and 3 auto-route to the boss position. Color 2 checks, in order: the boss is not dead,
    /// attempts remain, and the bag has room. Color 4 requires a vipType of at least 101.
    /// </summary>
    private void OnClickHandler(GameObject go)
    {
		ProtoBossVO cur_vo=object_list[GetNowIndex(now_id)] as ProtoBossVO;
		InfoVO.now_floor=cur_vo.color;
		///Save PlayerPreferences Value "floor"   //
		PlayerPrefs.SetInt("floor",cur_vo.color);
		hs=new Hashtable();
		hs.Add("boss_sort",cur_vo.BossSort);
		hs.Add("floor",cur_vo.color+1);
		
		Dictionary<string, object> dic=(ConfigManager.getInstance().getMiniJson("boss") as Dictionary<string, object>);
		
		if(cur_vo.color==0)//如果是可进入
		{
			// With none of that item, the alert's confirm callback is buy, which checks gold;
			// otherwise it is open, which enters directly.
			if(PackListUtil.getInstance().getDragInfoVO("204000001").counts==0)//如果没有玩具火车，玩一下弹框
			{
				MyAlert.getInstance().showWindow(LanUtil.getValue("107802"),buy,"",null,0,false);
			}else
			{
				MyAlert.getInstance().showWindow(LanUtil.getValue("107800"),open,"",null,0,false);
			}
			 
		}
		if(cur_vo.color==1)//如果是不可进入
		{
			
			AutoRouteVO vo=new AutoRouteVO();	
			vo.action = RolePlayer.SCENE;
			vo.sceneId=cur_vo.scene_id;
			vo.absolute = new Vector2(cur_vo.vec2pos.pixel_x,cur_vo.vec2pos.pixel_y);
			WorldMapUtil.endPoint=vo;
			WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
		}
		if(cur_vo.color==2)
		{
			if(cur_vo.State!=2)//如果没有死亡
			{
	            if (cur_vo.lefttime>0)//次数有剩余
	            {
	                // packenough 0 lets the player enter; any other value shows the full-bag alert
	                // and stops.
	                if (cur_vo.packenough == 0)
						{
	                        string stringtext= JsonUtil.getString(dic, string.Format("{0}.needLevel", cur_vo.BossSort));
	                        AppFacade.getInstance().SendNotification("sEnterScene",hs);
	                    }
						
	                else
						{
	                        OperateAlert.getInstance().show(LanUtil.getValue(110510)); //您的背包已满
	                        return;
	                    }
	            }
				 else
					{
					OperateAlert.getInstance().show(LanUtil.getValue(110511));  //挑战次数已经用完,明天再来吧
	                }
			}
			else
			{
				OperateAlert.getInstance().show(LanUtil.getValue(110512)); //此Boss已被击杀	
			}
		}
		if(cur_vo.color==3)
		{
			AutoRouteVO vo=new AutoRouteVO();	
			vo.action = RolePlayer.SCENE;
			vo.sceneId=cur_vo.scene_id;
			vo.absolute = new Vector2(cur_vo.vec2pos.pixel_x,cur_vo.vec2pos.pixel_y);
			Target=new Vector2(cur_vo.vec2pos.pixel_x,cur_vo.vec2pos.pixel_y);
			WorldMapUtil.endPoint=vo;
			WorldMapUtil.moveTo(WorldMapUtil.endPoint, false);
		}
		if(cur_vo.color==4)//如果是VIP进入
		{
			
			if(PlayerData.getInstance().data.vipType>=101)//是VIP
			    {
	                AppFacade.getInstance().SendNotification("sEnterScene",hs);
	                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("BossMainWindow", -1, 2));
	            }
			    else//不是VIP
			    {
	                OperateAlert.getInstance().show(LanUtil.getValue(110513));
	            } 
		}
    }
	/// <summary>
	/// Confirm callback for the color-0 alert; sends the hs built by OnClickHandler.
	/// </summary>
	private void open(){
		
		AppFacade.getInstance().SendNotification("sEnterScene",hs);
	}
	
	
	
	/// <summary>
	/// Confirm callback used when the item is missing; entry needs at least 10 gold, otherwise it
	/// shows an alert.
	/// </summary>
	private void buy(){
          	if (PlayerData.getInstance().data.moneyData.gold >= 10)
			{//银币大于10（战役购买）
					AppFacade.getInstance().SendNotification("sEnterScene",hs);
			}
                else
			{
                    OperateAlert.getInstance().show(LanUtil.getValue(110514));
                }
	}
	
	
	
	
    private void close()
    {

    }
    /// <summary>
    /// 状态由0（进行中）转3（结束）时：刷新，重现Boss(先删除，再重载)
    /// </summary>
	public void Refresh(int floor)
	{
		//删除旧模型//
		foreach(GameObject go in boss_hs.Values)
		{
			UnityEngine.Object.Destroy(go);
		}
		boss_hs=new Hashtable();
		
		Hashtable hs=new Hashtable();
		hs.Add("floor",floor);
		rEnterBossPage(hs);
	}
	
    /// <summary>
    /// Runs once, 0.5 seconds after an empty floor was shown. isInit blocks a second retry.
    /// </summary>
    public void DelaySetAgain()
    {
        isInit = true;
		noBossTip.gameObject.SetActive(false);
		Hashtable hs=new Hashtable();
		hs.Add("floor",floor);
        rEnterBossPage(hs);
    }
	
	//setLabel设置(点击右边Item时）
    public void rEnterBossPage(Hashtable hs)
	{
		
		floor = (int)hs["floor"];
		proto_boss_list=InfoVO.Instance.AllList[floor];
		
		// An empty floor shows the no-boss tip, hides point_list[3] of the main window, and
		// schedules one retry.
		if (proto_boss_list.Count == 0) 
		{
	            noBossTip.gameObject.SetActive(true);
	            noBossTip.text = LanUtil.getValue(110515);
				BossMainWindow.instance.point_list[3].gameObject.SetActive(false);
				
				if (!isInit) Invoke("DelaySetAgain", 0.5f);
	            return;
	     }
		 
		 
		Dictionary<string, object> dic=(ConfigManager.getInstance().getMiniJson("boss") as Dictionary<string, object>);
		for(int i=0;i<proto_boss_list.Count;i++)
		{
				ProtoBossVO vo=proto_boss_list[i];
				
			 	List<object> real_award=JsonUtil.getMiniObject(dic,String.Format("{0}.award",vo.BossSort)) as List<object>;
			 	vo.PresentList=real_award;
			 	
			 	if(i==0)
			 	{
				
					string need_level;
					
					// needLevel packs two numbers as tier * 1000 + level. For example, 2045 gives
					// tier 2 and level 45, formatted with text 110516. A value of 45 has tier 0
					// and shows just "45". An empty value shows "0".
					if(JsonUtil.getString(dic, string.Format("{0}.needLevel", vo.BossSort))!=""){
								int num=Convert.ToInt32(JsonUtil.getString(dic, string.Format("{0}.needLevel", vo.BossSort)));
								int cengshu=num/1000;
								int dengji_level=num%1000;
								if(cengshu==0)
									need_level=dengji_level.ToString();
								else
									need_level=string.Format(LanUtil.getValue(110516),cengshu,dengji_level);
								
					}else{
						need_level = "0";
					}

				
					lbl_location.text=string.Format(LanUtil.getValue(107803),JsonUtil.getString(dic, string.Format("{0}.location",vo.BossSort)));//Boss地点
					lbl_boss_level.text=string.Format(LanUtil.getValue(107804),JsonUtil.getString(dic, string.Format("{0}.level", vo.BossSort)));  //Boss等级
					lbl_time.text=JsonUtil.getString(dic, string.Format("{0}.time", vo.BossSort));   //Boss刷新时间
	                lbl_boss_need.text = string.Format(LanUtil.getValue(107805), JsonUtil.getString(dic, string.Format("{0}.need", vo.BossSort)));
	                lbl_need.text = string.Format(LanUtil.getValue(107806), need_level);
	
					if(vo.State==2) 
						lbl_need.color=UnityEngine.Color.red;
					else
	                    lbl_need.color = UnityEngine.Color.white;
					
					lbl_cishu.text=string.Format(LanUtil.getValue(107807),vo.lefttime,JsonUtil.getString(dic, string.Format("{0}.leftTime", vo.BossSort)));//可挑战次数
					lbl_shutdown.text=vo.last_role_name;
			 	}
        }

        ProtoBossVO temp_vo = proto_boss_list[0];
		
		

		now_id=temp_vo.BossSort;

		SetLabel(temp_vo.color);
		
		object_list = new List<object>();
		for(int i=0;i<proto_boss_list.Count;i++)
		{
			ProtoBossVO vo=proto_boss_list[i];
			// Every entry is stamped with the first boss's id, which is the initial selection.
			vo.now_id=temp_vo.BossSort;
			object_list.Add(vo);
		}
		
        dragList.setListData(object_list);
        dragList.refresh();
		// With seven or fewer bosses, dragging is disabled.
		if(proto_boss_list.Count<=7)
		{
			dragList.dragable(false);
		}    
		else
		{
			dragList.dragable(true);
		}
		SelectBoss(temp_vo.BossSort);
		
		// The award list must hold at least six entries, since the grid reads indexes 0 to 5.
		List<object> reward_info=JsonUtil.getMiniObject(dic,String.Format("{0}.award",temp_vo.BossSort)) as List<object>;
		
		int temp_num=0;
		// 2 rows by 3 columns of icons at x = 780 + 90*i, y = -340 - 90*h. For example, h = 1, i =
		// 2 is index 5 at (960, -430).
		for (int h = 0; h < 2; h++)
		{
			for (int i = 0; i < 3; i++)
			{
				ToolVO tool_vo=new ToolVO();
				tool_vo=MoreUtil.PackVo(JsonUtil.getString(reward_info[temp_num],"id"));
				
				tool_vo.packType=4;
				ProtoSuit suit=new ProtoSuit();
				
				suit.color=tool_vo.color;
				suit.count=1;
				suit.is_active=0;
				suit.level=tool_vo.use_lvl;
				suit.suit_type=IntensifyUtil.GetPropertyType(tool_vo.id.ToString());
				
				
				tool_vo.suitInfo=suit;
				
				
				
				// Icons are created only on the first fill; later fills reuse them and only change
				// Value.
				if (toolimage[temp_num] == null)
					toolimage[temp_num] = UICreate.create<ToolImage>(gameObject,0,0,0);
				toolimage[temp_num].Value = tool_vo;
        		toolimage[temp_num].cellType = 12;
				toolimage[temp_num].setSize(PackUtil.packImageWidth,PackUtil.packImageHeight);
        		toolimage[temp_num].setLocation(780+90*i, -340-90*h, 0);
				toolimage[temp_num].setPackImageDepth(3);
				temp_num++;
			}
		}
		
		FrameTimerManager.getTimer("default").remove(OnSecondTimer);
	    
           int cur_seconds;
            cur_seconds = InfoVO.Instance.time_tick + temp_vo.born_time - GlobalVar.cur_tick;
			SetCountDown(cur_seconds,temp_vo.BossId);
		
	}
	


    /// <summary>
    /// Opens the detail view for item "204000001", the same item OnClickHandler checks for color-0
    /// bosses.
    /// </summary>
    public void ClickDetail(GameObject go)
    {
		ToolVO tool_vo=new ToolVO();
		tool_vo=MoreUtil.PackVo("204000001");
		
		tool_vo.packType=4;
        ItemDetailUtil.openDetail(12, tool_vo);

    }


	//setLabel设置(点击右边Item时）
    public void rBossData(int id)
    {
		
		if(bossSingle!=id){
			bossSingle=id;
		}else
			return;
		
		now_id=id;
		SelectBoss(id);
		//设置灯光
		 tempTileList = dragList.getTileList;
		 for ( int i = 0 ; i < tempTileList.cellList.Count; i++)
		 {
            DragItem item = (tempTileList.cellList[i]) as DragItem;

            if (id != item.id)
            {
                item.ShowLight(false);
            }
            else
            {
                item.ShowLight(true);

            }
		}
		ProtoBossVO vo=object_list[GetNowIndex(now_id)] as ProtoBossVO;
		Dictionary<string, object> dic=(ConfigManager.getInstance().getMiniJson("boss") as Dictionary<string, object>);
		string need_level;
		
		// Same tier/level decoding as in rEnterBossPage; for example, 1030 gives tier 1, level 30.
		if(JsonUtil.getString(dic, string.Format("{0}.needLevel", vo.BossSort))!=""){
					int num=Convert.ToInt32(JsonUtil.getString(dic, string.Format("{0}.needLevel", vo.BossSort)));
					int cengshu=num/1000;
					int dengji_level=num%1000;
					if(cengshu==0)
						need_level=dengji_level.ToString();
					else
						need_level=string.Format(LanUtil.getValue("110516"),cengshu,dengji_level);
					
		}else{
			need_level = "0";
		}

	
		lbl_location.text=string.Format(LanUtil.getValue(107803),JsonUtil.getString(dic, string.Format("{0}.location",vo.BossSort)));//Boss地点
		lbl_boss_level.text=string.Format(LanUtil.getValue(107804),JsonUtil.getString(dic, string.Format("{0}.level", vo.BossSort)));  //Boss等级
		lbl_time.text=JsonUtil.getString(dic, string.Format("{0}.time", vo.BossSort));   //Boss刷新时间
        lbl_boss_need.text = string.Format(LanUtil.getValue(107805), JsonUtil.getString(dic, string.Format("{0}.need", vo.BossSort)));
        lbl_need.text = string.Format(LanUtil.getValue(107806), need_level);

		if(vo.State==2) 
			lbl_need.color=UnityEngine.Color.red;
		else
            lbl_need.color = UnityEngine.Color.white;
		
		lbl_cishu.text=string.Format(LanUtil.getValue(107807),vo.lefttime,JsonUtil.getString(dic, string.Format("{0}.leftTime", vo.BossSort)));//可挑战次数
		lbl_shutdown.text=vo.last_role_name;

		SetLabel(vo.color);
		FrameTimerManager.getTimer("default").remove(OnSecondTimer);
	    
           int cur_seconds;
            cur_seconds = InfoVO.Instance.time_tick + vo.born_time - GlobalVar.cur_tick;
			SetCountDown(cur_seconds,vo.BossId);
		
		// Requires at least six presents per boss; only the Value of the existing icons is
		// replaced.
		List<object> presentList=vo.PresentList;
		int temp_num=0;
		for (int h = 0; h < 2; h++)
		{
			for (int i = 0; i < 3; i++)
			{
				string id_num=JsonUtil.getString(presentList[temp_num],"id");
				ToolVO tool_vo=new ToolVO();
				tool_vo=MoreUtil.PackVo(id_num);
				
				tool_vo.packType=4;
				ProtoSuit suit=new ProtoSuit();
				
				suit.color=tool_vo.color;
				suit.count=1;
				suit.is_active=0;
				suit.level=tool_vo.use_lvl;
				suit.suit_type=IntensifyUtil.GetPropertyType(tool_vo.id.ToString());
				
				
				tool_vo.suitInfo=suit;
				
				
				
				toolimage[temp_num].Value = tool_vo;
        		temp_num++;
				
			}
		}
		
    }

    /// <summary>
    /// Sets label visibility for the color value, then picks the description text and button
    /// caption. Values outside 0 to 4 fail in LabelActive, which indexes the five-row active table.
    /// </summary>
    private void SetLabel(int index)
    {
		LabelActive(index);
		lbl_boss_time.text=LanUtil.getValue(110517);
		switch (index)
		{
			
            case 0:
				lbl_tip.text = LanUtil.getValue(107808);
				m_button.setText(LanUtil.getValue(107813));
				
                break;
            case 1:
				lbl_tip.text = LanUtil.getValue(107809);
				m_button.setText(LanUtil.getValue(107814));
				
				break;
			case 2:
				lbl_tip.text = LanUtil.getValue(107810);
				m_button.setText(LanUtil.getValue(107815));
				
				break;
			case 3:
				lbl_tip.text = LanUtil.getValue(107811);
				m_button.setText(LanUtil.getValue(107814));
				
				break;
			case 4:
				lbl_tip.text = LanUtil.getValue(107812);
				m_button.setText(LanUtil.getValue(107813));
				
				break;
        }

    }

	/// <summary>
	/// The parameter is a row of the active table (the boss color), not a scene id. Each label in
	/// lbl_list is toggled by its column.
	/// </summary>
	private void LabelActive(int scene_id)
	{
		for(int i=0;i<lbl_list.Count;i++)
		{
			
			lbl_list[i].gameObject.SetActive(active[scene_id,i]);
		}
		
	}

    /// <summary>
    /// 传进来的一般是剩余时间，所以便于操作还是简历一下倒计时
    /// </summary>
    /// <param name="seconds">Seconds.</param>
    private void SetCountDown(int seconds,long bossId)
    {
        time = seconds;
        if (time > 0)
        {
            nextrewardTimeText.text = string.Format(LanUtil.getValue("106104"), TimeTransform.getInstance().transSeconds6(time));
            FrameTimerManager.getTimer("default").add(1, 0, OnSecondTimer); //每1秒运行一次
        }
        else
        {
		 	if(bossId != 0)
            	nextrewardTimeText.text = LanUtil.getValue("107801");
			else
				nextrewardTimeText.text = LanUtil.getValue(110518);
        }
    }

    /// <summary>
    ///获得倒计时的值
    /// </summary>
    private void OnSecondTimer()
    {
        if ((--time) < 0)
        {
            nextrewardTimeText.text = LanUtil.getValue("107801");
            FrameTimerManager.getTimer("default").remove(OnSecondTimer);
        }
        else
            nextrewardTimeText.text = string.Format(LanUtil.getValue("106104"), TimeTransform.getInstance().transSeconds6(time));
    }
	
	/// <summary>
	/// Finds the position of the boss whose BossSort equals now_id and caches it in now_index. An
	/// unknown id returns 0, the first boss, without updating now_index.
	/// </summary>
	public int GetNowIndex(long now_id)
	{
		for(int i=0;i<proto_boss_list.Count;i++)
		{
			ProtoBossVO vo=proto_boss_list[i];
			if(vo.BossSort==now_id)
			{
				now_index=i;
				return i;
			}
		}	
		return 0;
	}
	
    /// <summary>
    /// Advances to the next page and sends "sMemberManager" with it. Once currentPage exceeds
    /// totalPages it shows an alert instead, though the page counter stays incremented.
    /// </summary>
    private void callBack()
    {
		currentPage++;
		if (currentPage > totalPages)
		{
			OperateAlert.getInstance().show(LanUtil.getValue(100715));
			return;
		}
        AppFacade.getInstance().SendNotification("sMemberManager", currentPage);

    }
	
	/// <summary>
	/// Subclasses may supply a boss id list; the base returns null.
	/// </summary>
	public virtual List<int> getBossIDList()
	{
		return null;
	}

    /// <summary>
    /// Stops the countdown tick so it does not keep firing after the panel closes.
    /// </summary>
    public virtual void dispose()
    {
        FrameTimerManager.getTimer("default").remove(OnSecondTimer);
		
    }

    public virtual bool isCreated()
    {
        return true;
    }

    public virtual string getTitle()
    {
        return "";
    }

    public virtual string getEnglishTitle()
    {
        return "";
    }

    /// <summary>
    /// Releases the drag list, the two separator images and the module atlas resource; each
    /// reference is null-checked.
    /// </summary>
    public virtual void clean()
    {
        if (dragList != null)
            dragList.dispose();
		
		if(line!=null)
		line.Clean();
		if(line1!=null)
		line1.Clean();
		
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("BossSystem","uiatlas"));
		
    }

	/// <summary>
	/// Clearing chooseid makes OnLoadedBoss ignore model loads that finish after destruction.
	/// </summary>
	private void OnDestroy(){
		
		
		chooseid=0;
		
	}
	
	
	public void Start () {



	}

	
	
	

		/// <summary>
		/// Floor used by init when getRefresh reports true; the base returns -1.
		/// </summary>
		public virtual int getIndex()
	{
		return -1;
	}
	
	

	
	/// <summary>
	/// Subclasses return true to make init reload the page; the base never does.
	/// </summary>
	public virtual bool getRefresh()
	{
		return false;
	}
	
	/// <summary>
	/// init calls this with false after it handles a refresh; the base keeps no flag.
	/// </summary>
	protected virtual void SetRefresh(bool fresh)
	{
		
	}

}
