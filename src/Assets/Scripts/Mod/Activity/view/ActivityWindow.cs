/*
 * Shows a window that lists activities on the left and builds the selected activity's details in a
 * scroll container on the right. OnStart builds the fixed layout, and OnLaterStart registers an
 * ActivityMediator and asks for the activity list. That list comes back through setListData, which
 * sorts and filters it into the left list. setActDetail then rebuilds the right side top-down,
 * moving the shared detailY cursor through the info part, the award groups from continueDetail,
 * the description and the buttons. Every per-activity widget is collected so that removeDetail can
 * tear it down before the next build, or on destroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;

public class ActivityWindow : Window
{
	/// <summary>
	/// Each constructed window replaces the static instance, so ActivityWindow.instance points at
	/// the most recently created one.
	/// </summary>
	public ActivityWindow()
	{
		instance = this;
	}

	protected override void OnStart ()
	{
		initUI();
	}
	
	protected override void OnLaterStart ()
	{
		base.OnLaterStart();

		// destroy removes this mediator by name, so it expects OnLaterStart to have run and
		// mediator to be set.
		mediator = new ActivityMediator(this);
		AppFacade.getInstance ().RegisterMediator (mediator);
		AppFacade.getInstance ().SendNotification ("sGetActivityListInfo");
	}

	public override void show()
	{
		// This flag is set on every show and cleared in destroy, so it is true only while a window
		// is open.
		ActivityUtil.isFirstOpen = true;
		base.show();
	}

	public override void destroy() {
		// Resets the static preselection to the 99999999 sentinel, so the next opened window does
		// not auto-select an activity.
		activityId = 99999999;
		ActivityUtil.isFirstOpen = false;
		removeDetail();
		awardImageArr = null;
		if (titleImage != null) {
			titleImage = null;
		}
		if (bgImage != null) {
			bgImage = null;
		}
		if (dragList != null) {
			dragList.dispose();
			dragList = null;
		}
		AppFacade.getInstance().RemoveMediator(mediator.MediatorName);
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("activity","uiatlas"));
		base.destroy();
	}
	
	protected void initUI() {
		setSize (1038, 598);
		gameObject.name = "activity";
		// Without config the window closes itself after two seconds, and objData stays null;
		// setListData also checks for this and does nothing.
		if (null == ActivityConfig.getConfig()) {
			Invoke("destroy",2f);
			return;
		}
		objData = ActivityConfig.getConfig ();

		groupSprite rightBG = UICreate.creategroupSprite(content,"defaultBoard3",735,-278,464,496,1,2, 32,25,null);
		rightBG.name = "rightBG";
		rightBG.depth = 1;
		allImage = UICreate.creategroupSprite(content,"defaultBoard3",265,-278,472,496,1,2, 32,25,null);
		allImage.name = "allImage";

		titleImage = UICreate.creategroupSprite(content, "defaultBaseboard1", 735, -278, 440, 474, 0, 2, 84, 46);
		titleImage.depth = 1;

		scontainer = UICreate.createScrollContainer(content);
		scontainer.dragable = true;
		scontainer.setLocation(565, -25);
		scontainer.setSize(434, 365);
		// The detail widgets are created in addDetail only once the scroll container reports
		// completion, and setActDetail relies on them existing.
		scontainer.onComplete = addDetail;
		scontainer.setDepth(getParentDepth() + 2);
		
		dragList = new DragList(content, new Vector4(182, -228, 455, 470), DragList.Horizontal, "dragList");
		dragList.setCell<ActivityListCell>(122, 375, 1, 1, 187, -50);

		dragList.setLocation(82, -56, -1);
		dragList.isHorizontalPage = false;
		dragList.setBarVisible(false);
		dragList.depth = getParentDepth() + 1;

		// Placeholder list of seven entries, all with state 1 and the same index, so that currList
		// is not null before server data arrives; refreshListData and onEnterActivity iterate it.
		currList = new List<object>();
		for (int i = 1; i <= 7; i++) {
			ActivityListVO vo = new ActivityListVO();
			vo.index = 0x05F5E101;
			vo.state = 1;
			currList.Add (vo);
		}
		scontainer.showBar(false);
	}

	/// <summary>
	/// Creates the reusable detail widgets, all hidden at first. infoText shrinks its text to fit a
	/// fixed 340x80 box, while detailText grows in height, so its height moves detailY.
	/// awardImageArr starts empty here and gathers the widgets built for each activity.
	/// </summary>
	private void addDetail(GameObject gameobject) {
		scontainer.setBarLocation(new Vector3(340, -190, 0));
		infoText = UICreate.createLabel(scontainer.content.gameObject, "", 0, -32, 100, 30, 20);
		infoText.name = "infoText";
		infoText.pivot = UIWidget.Pivot.TopLeft;
		infoText.multiLine = true;
		infoText.overflowMethod = UILabel.Overflow.ShrinkContent;
		infoText.transform.localPosition = new Vector3(0, -32.0f, 0);
		infoText.SetDimensions(340, 80);
		infoText.spacingY = 5;
		infoText.gameObject.SetActive(false);
		infoText.depth = 2;
		infoText.effectStyle = UILabel.Effect.None;
		
		infoImage = UICreate.createImage(scontainer.content.gameObject, "", 0, 0, 1, 1);
		infoImage.onLoadComplete = actImageComplete;
		infoImage.gameObject.SetActive(false);

		awardPanel = NGUITools.AddChild<UIPanel>(scontainer.content.gameObject);
		awardPanel.name = "awardPanel";
		awardPanel.transform.localPosition = new Vector3(30,120,0);
		awardPanel.transform.localScale = Vector3.one;
		awardPanel.depth = getParentDepth()+2;

		awardImageArr = new List<MonoBehaviour> ();
		
		detailText = UICreate.createLabel(scontainer.content.gameObject, "", 0, 0, 100, 30, 20);
		detailText.name = "detailText";
		detailText.pivot = UIWidget.Pivot.TopLeft;
		detailText.multiLine = true;
		detailText.overflowMethod = UILabel.Overflow.ResizeHeight;
		detailText.SetDimensions(392, 300);
		detailText.gameObject.SetActive(false);
		detailText.spacingY = 5;
		detailText.effectStyle = UILabel.Effect.None;
	}
	
	/// <summary>
	/// Expects a Hashtable whose "list" holds ActivityListVO objects. The shown order is state 2
	/// first, then 0, then 1, then 3, and FindAll keeps the source order within each group: states
	/// [3,2,0,2] display as [2,2,0,3]. Entries with any other state, or with the player's level
	/// outside the display range, are left out of the display but stay in currList.
	/// </summary>
	public void setListData(object data)
	{
		if (null== ActivityConfig.getConfig ()) {
			return;
		}
		Hashtable orders = data as Hashtable;
		currList = orders ["list"] as List<object>;

		List<object> stateList0 = new List<object> ();
		List<object> stateList1 = new List<object> ();
		List<object> stateList2 = new List<object> ();
		List<object> stateList3 = new List<object> ();
		stateList0 = currList.FindAll (findActStatus0);
		stateList1 = currList.FindAll (findActStatus1);
		stateList2 = currList.FindAll (findActStatus2);
		stateList3 = currList.FindAll (findActStatus3);
		List<object> activityList = new List<object> ();

		for (int i = 0; i < stateList2.Count; i++) {
			activityList.Add(stateList2[i]);
		}

		for (int i = 0; i < stateList0.Count; i++) {
			activityList.Add(stateList0[i]);
		}

		for (int i = 0; i < stateList1.Count; i++) {
			activityList.Add(stateList1[i]);
		}

		for (int i = 0; i < stateList3.Count; i++) {
			activityList.Add(stateList3[i]);
		}

		dragList.setListData(activityList);

		// Auto-select is on only when activityId was set away from the sentinel, and the click for
		// it is sent half a second later through Invoke.
		isAutoSelect = activityId != 99999999;
		Invoke ("selectDefaultItem", 0.5f);
	}

	public void selectDefaultItem(){
		if (activityId!=99999999) {
			AppFacade.getInstance ().SendNotification ("clickActivityList", activityId);
		}
	}

	/// <summary>
	/// Copies state, isFlashing and currTimes from each refreshed entry into the first currList
	/// entry with the same index. Refreshed entries that have no match are ignored. The whole list
	/// is then re-sorted and redisplayed through setListData.
	/// </summary>
	public void refreshListData(object data)
	{
		Hashtable orders = data as Hashtable;
		List<ActivityListVO> refreshList = orders["refreshList"] as List<ActivityListVO>;

		ActivityListVO actVO;
		ActivityListVO refreshVO;
		for (int i = 0; i < refreshList.Count; i++) {
			refreshVO = refreshList[i];
			for (int j = 0; j < currList.Count; j++) {
				actVO = currList[j] as ActivityListVO;
				if (actVO.index == refreshVO.index) {
					actVO.state = refreshVO.state;
					actVO.isFlashing = refreshVO.isFlashing;
					actVO.currTimes = refreshVO.currTimes;
					break;
				}
			}
		}
		
		orders = new Hashtable();
		orders["list"] = currList;
		setListData(orders);
	}

	/// <summary>
	/// Redisplays currList as it is, with no merge.
	/// </summary>
	private void setUI(){
		Hashtable orders = new Hashtable();
		orders["list"] = currList;
		setListData(orders);
	}
	
	/// <summary>
	/// Looks up this activity's config by id string, scrolls the detail back to the top and
	/// highlights the matching cell. When auto-select is on, it also springs the left list to that
	/// cell before rebuilding the detail.
	/// </summary>
	public void setActDetail(int actID) {
		if (actID == TowardsWelkinVO.activityId) AppFacade.getInstance ().SendNotification ("s_GetTowardsWelikinQulify");

		currConfig = JsonUtil.getMiniObject (objData, actID.ToString()) as Dictionary<string, object>;
		
		detailY = 0;
		//每次打开固定在最上位
		scontainer.content.transform.localPosition = new Vector3 (0,0,0);
		// The clip region and the box collider are both centred at (171,-211) with the container's
		// size, so that dragging lines up with the visible area.
		scontainer.content.baseClipRegion = new Vector4 (171, -211, scontainer.w, scontainer.h);
		scontainer.content.clipOffset = Vector2.zero;
		scontainer.content.transform.localScale = Vector3.one;
		scontainer.spritepanel.target = Vector3.zero;
		var BCollider = scontainer.content.GetComponent<BoxCollider>();
		BCollider.center = new Vector3(171, -211, 0);
		BCollider.size = new Vector3(scontainer.w, scontainer.h);		

		int activityIndex = 0;

		tempTileList = dragList.getTileList;
		ActivityListCell tempCell;
		for (int i = 0; i < tempTileList.cellList.Count; i++) {
			tempCell = tempTileList.cellList[i] as ActivityListCell;
			if (actID != tempCell.index) {
				tempCell.showLightBg(false);
			} else {
				tempCell.showLightBg(true);
				// If several cells match, the last one wins; if none matches, the index stays 0.
				activityIndex = i;
			}
		}

		//动态后移
		if (isAutoSelect) {
			// Cells are paged in groups of four, each 110 units tall. Index 5 gives multiple 2, so
			// with at least 8 cells the target is y = 1*110*4 = 440. With only 6 cells it is
			// (6-4)*110 = 220. Indexes 0 to 3 stay at y 0.
			if (activityIndex <= 3) {
				SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1f, 0f, -1), 15f);
			} else {
				int multiple =( activityIndex / 4)+1;
				if (tempTileList.cellList.Count >= multiple * 4) {
					SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1f, (multiple-1)*110*4f, -1), 15f);
				} else {
					SpringPanel.Begin(dragList.uiPanel.gameObject, new Vector3(1f, (tempTileList.cellList.Count-4)*110, -1), 15f);
				}
				
			}
		}

			// Clears the previous activity's award lists and widgets before new ones are added.
			removeDetail();
			
			if (JsonUtil.getInt(currConfig,"infoType") == 1) {
				infoImage.gameObject.SetActive(true);
				infoText.gameObject.SetActive(false);
				// When the Url already matches, actImageComplete is called directly. Otherwise
				// setting Url starts a load whose onLoadComplete, set in addDetail, calls it, so
				// layout continues asynchronously.
				if (infoImage.Url == UrlManager.GetImagesPath("activity/"+JsonUtil.getInt(currConfig,"activity_id")+".png")) actImageComplete(infoImage.gameObject);
				else infoImage.Url = UrlManager.GetImagesPath("activity/"+JsonUtil.getInt(currConfig,"activity_id")+".png");
				
			}else {
				infoImage.gameObject.SetActive(false);
				infoText.gameObject.SetActive(true);
				infoText.text = currConfig["infoDesc"].ToString();
				
				// The cursor starts below the info text: a height of 80 at scale 1 gives -80 - 6 -
				// 17 = -103.
				detailY = -infoText.height * infoText.transform.localScale.y - lineGap*2 - 17;
				continueDetail();
			}
		
	}
	
	/// <summary>
	/// Sizes the image to its texture and centres it so its top-left corner sits at (5,-5). The
	/// cursor then goes below it: a 200-high texture gives detailY -206.
	/// </summary>
	private void actImageComplete(GameObject gameObject) {
		infoImage.setSize(infoImage.MainTexture.width,infoImage.MainTexture.height);
		infoImage.setLocation(infoImage.MainTexture.width / 2+5 ,-infoImage.MainTexture.height / 2 - 5,0);
		
		detailY = -infoImage.MainTexture.height - lineGap*2;
		continueDetail();
	}
	
	/// <summary>
	/// Builds everything below the info part, moving detailY downward as it goes. Each created
	/// widget goes into awardImageArr, except the item lists, which go into packDragListArr. When
	/// there is no award_list, only the description and the buttons are built.
	/// </summary>
	private void continueDetail() {
		awardList = JsonUtil.getMiniObject(currConfig, "award_list") as List<object>;
		if (null != awardList) {
		
			UILabel tempLabel;
			List<object> tempAddObj;
			GameObject parentGO = scontainer.content.gameObject;
			
			//奖励title
			UISprite awardTitleText1 = UICreate.createUISprite(parentGO
			                                        , "titleBg6"
			                                        , 172, -99, null);
			awardTitleText1.SetDimensions(410,32);
			awardTitleText1.depth = 0;
			awardTitleText1.name = "infoTitle";

			// The second title bar is placed at the bottom after the award loop, once the final
			// detailY is known.
			UISprite awardTitleText2 = UICreate.createUISprite(parentGO
			                                                   , "titleBg6"
			                                                   , 187, -99, null);
			awardTitleText2.SetDimensions(410,32);
			awardTitleText2.depth = 0;
			awardTitleText2.name = "infoTitle";
		
		
			awardImageArr.Add (awardTitleText1);
			
			// Each award group gets a caption label and its own item list. The caption is empty
			// when award_Desc has no entries, the first entry when it has exactly one, and the
			// entry at index i otherwise.
			for (int i = 0; i < awardList.Count; i++) {
				tempAddObj = JsonUtil.getMiniObject(awardList, i.ToString()) as List<object>;
				
				tempLabel = UICreate.createLabel(parentGO, "", 0, (int)detailY, 100, 30, 20);
				tempLabel.name = "awardLabel";
				tempLabel.pivot = UIWidget.Pivot.TopLeft;
				tempLabel.multiLine = true;
				tempLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
				tempLabel.pivot = UIWidget.Pivot.Center;
				tempLabel.color = new Color32(247, 235, 235, 255);
				tempLabel.effectStyle = UILabel.Effect.Shadow;
				tempLabel.effectColor = Color.black;
				tempLabel.transform.localPosition = new Vector3(170,-105f);
				tempLabel.SetDimensions(340, 40);
				tempLabel.fontSize = 22;
				tempLabel.spacingY = 11;

				int len = 0;

				
				len = (JsonUtil.getMiniObject(currConfig,"award_Desc") as List<object>).Count;
				switch (len) {
				case 0:
					tempLabel.text = "";
					break;
				case 1:
					tempLabel.text = JsonUtil.getString(currConfig,"award_Desc.0");
					break;
				default:
					tempLabel.text = JsonUtil.getString(currConfig,"award_Desc." + i);
					break;
				}
				tempLabel.pivot = UIWidget.Pivot.Top;
				// The first caption is pinned at y -90; later ones follow the cursor.
				tempLabel.transform.localPosition = new Vector3(182, i == 0 ? -90 : detailY);
				detailY = detailY - tempLabel.height * tempLabel.transform.localScale.y - lineGap;
				awardImageArr.Add(tempLabel);
				
				CreateDratList(parentGO.transform.gameObject,lineGap,Mathf.CeilToInt (detailY));
				SetDragList(tempAddObj);
				// Because perLineitem is 4, 3/perLineitem is integer 0, so each group reserves 55
				// + 3 + 20 = 78 units below its item list.
				detailY = detailY - 55*((int)3/perLineitem + 1) - lineGap - 20;
			}
			UILabel title = UICreate.createLabel(parentGO, LanUtil.getValue("110558"), 0, 0,
			                                     100, 30, 20);
			title.gameObject.name = "titleshow";
			title.transform.localPosition = new Vector3 (130,detailY - 22);
			title.fontSize = 22;
			title.color = new Color32(247, 235, 235, 255);
			title.effectStyle = UILabel.Effect.Shadow;
			title.effectColor = Color.black;
			
			awardTitleText2.gameObject.transform.localPosition = new Vector3(172, detailY - 20,0);
			awardImageArr.Add (title);
			awardImageArr.Add (awardTitleText2);
		}
		
		// detailText grows in height, so its final height moves the cursor below the description.
		detailText.transform.localPosition = new Vector3(-8.5f, detailY, 0);
		detailText.gameObject.SetActive(true);
		detailText.text = currConfig["actDesc"].ToString();
		
		detailY = detailY - detailText.height * detailText.transform.localScale.y - lineGap;
		
		
        addEnterBtn();

        if (System.Convert.ToInt32(currConfig["activity_id"]) == 100000002)
        {
            addRankBtn();
        }


		// Dragging is allowed only when the content is long enough. detailY -300 gives 279, which
		// is below 362, so dragging is off; detailY -400 gives 379, so dragging is on.
		scontainer.dragContent.enabled = canDragableIfFits();
	}

	/// <summary>
	/// The parameters lineGap and detailY hide the fields of the same names. Each call makes a new
	/// list, keeps it as packDragList for the following SetDragList call and records it for
	/// disposal, so SetDragList must come right after this.
	/// </summary>
	public void CreateDratList(GameObject parent,int lineGap,int detailY){
		packDragList = new DragList(parent, new Vector4(150f, 0f, 400f, 100f), DragList.Vertical, "dragList");
		packDragListArr.Add(packDragList);
		packDragList.setCell<ActivityItem>(100, 100, 1, 1, 0f, 0);
		
		packDragList.setLocation(16, detailY - 40 - lineGap + 16, 0);
		packDragList.setBarVisible(false);
		packDragList.depth = PopupUtil.getNewDepth();

	}

	/// <summary>
	/// Each entry is read as [item id, count, bind]. The id string builds a ToolVO through
	/// MoreUtil.PackVo, and the count and bind are then set on it.
	/// </summary>
	public void SetDragList(List<object> dataList){
		List<object> tempList = new List<object>() { };
		for (int i = 0; i < dataList.Count; i++) {
			int a = JsonUtil.getInt(dataList,i.ToString()+".0");
			ToolVO vo = MoreUtil.PackVo(a.ToString());
			vo.counts = JsonUtil.getInt(dataList,i.ToString()+".1");
			vo.bind = JsonUtil.getInt(dataList,i.ToString()+".2");
			tempList.Add(vo);
		}
		
		packDragList.setListData(tempList);
	}
	
	/// <summary>
	/// Returns false when the content height, -(detailY + 21), is under 362.
	/// </summary>
	private bool canDragableIfFits() {
		bool tempBool = true;
		if (-(detailY + 21) < 362) {
			tempBool = false;
		}
		return tempBool;
	}

	/// <summary>
	/// The button is added to awardImageArr, so it is removed and recreated with each detail
	/// rebuild.
	/// </summary>
	private void addEnterBtn() {
		joinBtn = UICreate.createButton(content.gameObject,
		                                  LanUtil.getValue(101122), 
		                                  725, -477, 129, 52,22);

        if (System.Convert.ToInt32(currConfig["activity_id"]) == 100000007)
        {
            joinBtn.setText(LanUtil.getValue(104817));
        }

		joinBtn.setLocation(725,-478,-1);
		joinBtn.onClick = onEnterActivity;
		
		joinBtn.setDepth(3);
		awardImageArr.Add(joinBtn);
	}

    private void addRankBtn()
    {
        rankBtn = UICreate.createButton(content.gameObject,
                                         LanUtil.getValue(101123),
                                          582, -477, 104, 52, 22);
        rankBtn.setDepth(3);
        rankBtn.setLocation(580, -478, -1);
        rankBtn.onClick = onOpenRanking;
        // The button is enabled only when the activity's entry in ActivityUtil.actList has state
        // 3.
        if (ActivityUtil.actList[System.Convert.ToInt32(currConfig["activity_id"])].state != 3)
        {
            rankBtn.enable = false;
        }
        else
        {
            rankBtn.enable = true;
        }

        awardImageArr.Add(rankBtn);
      
    }

    //王都-传送门ID：803040101
    //王都-传送门位置坐标：3075,11168
	private void onEnterActivity(GameObject go) {
		// First checks the activity's state in currList. For ids other than the three exempt ones,
		// any state besides 1 or 2 shows an alert and stops. Id 100000031 shows the alert but
		// still continues.
		int actId = Convert.ToInt32(currConfig["activity_id"]);
		BaseVo vo;
	foreach (ActivityListVO acitity in this.currList) {
		if(acitity.index==100000044||acitity.index==100000045 || acitity.index==100000047){
		}else{
			if (acitity.index == actId && (acitity.state != 2&&acitity.state!=1)) {
				OperateAlert.getInstance ().show (LanUtil.getValue (110229));
				if(actId!=100000031)
					return;
			}
		}
   		}

		AutoRouteVO endPoint;
		// Each id maps to a notification, a window or a route; ids not listed do nothing.
		switch (actId) {
		case 100000001:
			AppFacade.getInstance ().SendNotification ("sClickActivity", 100000001);
			break;
		case 100000002:
			AppFacade.getInstance().SendNotification ("sClickActivity", 100000002);
			break;
		case 100000005:
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionProtect", 0, 1));
			break;
		case 100000006:
			AppFacade.getInstance().SendNotification("sClickActivity", 100000006);
			break;
		case 100000007:
		    FactionHegemontRankWindow.getInstance().show();
			break;
		case 100000004:
			AppFacade.getInstance().SendNotification("sClickActivity", 100000004);
			break;
		case 100000019:
			// Enters only while the event is open, either joining directly or opening its window,
			// and then closes this window.
			if (TowardsWelkinVO.isOpen) {
				if (TowardsWelkinVO.isCanJoin) AppFacade.getInstance().SendNotification ("s_EnterTowardsWelkin");
				else AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("TowardsWelkinWindow", 0, 0));
				destroy();
			}else OperateAlert.getInstance ().show (LanUtil.getValue (101121));
			break;
		case 100000020:
			AppFacade.getInstance().SendNotification ("menuOpen",new ModuleParam("FECarInfoWindow",0,0));
			break;
		case 100000030:
			AppFacade.getInstance().SendNotification ("sEnterTopWar");
			break;
		case 100000031:
				// Builds a route to an NPC talk target in scene 10300 and starts moving there.
				endPoint = new AutoRouteVO ();
				endPoint.action = RolePlayer.NPC_TALK;
				endPoint.thingId = 803040101;
				endPoint.sceneId = 10300;
			endPoint.absolute = new Vector2 (3075,11168);
				WorldMapUtil.endPoint = endPoint;
				WorldMapUtil.moveTo (endPoint,false);
			break;
		case 100000034:
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("factionsiegeaction", 0, 1));
			break;

		case 100000038:
			BossMainWindow.currentSelect = 4;
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("BossMainWindow", 0, 0));
			break;

		case 100000035:
			BossMainWindow.currentSelect = 1;
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("BossMainWindow", 0, 0));
			break;
		case 100000040:
			// In the main city it only shows an alert; elsewhere it sends a transfer request to a
			// fixed scene and position.
			if (FuBenUtil.isMainCity()) {
				OperateAlert.getInstance().show(LanUtil.getValue(110230));
			} else {
				vo = new BaseVo();
				vo.sceneId = 10400;
				vo.posX = 2100;
				vo.posY = 5050;
				AppFacade.getInstance().SendNotification ("sTransferNewBie",vo);
			}
			break;
		case 100000042:
			AppFacade.getInstance().SendNotification ("sClickActivity", 100000042);
			break;
		case 100000043:
			AppFacade.getInstance().SendNotification ("sKillPeople");
			break;
		case 100000044:
		case 100000045:
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("peakVS", 0, 0));
			destroy();
			break;
		case 100000047:
			AppFacade.getInstance().SendNotification("menuOpen",new ModuleParam("Hunter", 0, 0));
			break;
		default:
			break;
		}
	}

    /// <summary>
    /// Acts only for activity 100000002: state 3 opens the ranking window, any other state shows an
    /// alert.
    /// </summary>
    private void onOpenRanking(GameObject go) {
        if (System.Convert.ToInt32(currConfig["activity_id"]) == 100000002)
        {
            if (ActivityUtil.actList[System.Convert.ToInt32(currConfig["activity_id"])].state == 3)
            {
                AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionWarWindow", 0, 0));
            }
            else
            {
                OperateAlert.getInstance().show(LanUtil.getValue(101124));
            }
        }
	}

	/// <summary>
	/// Disposes every award item list and every widget in awardImageArr. infoText, infoImage and
	/// detailText are not in that list, so they survive and are reused. destroy nulls awardImageArr
	/// only after this has run.
	/// </summary>
	private void removeDetail() {
		for (int i = 0; i < packDragListArr.Count; i++) {
			if (packDragListArr[i] != null)
				packDragListArr[i].dispose ();
		}
		packDragListArr.Clear();
		packDragList = null;
		DestoryUtil.disposeMonoBehaviour (awardImageArr);
	}
	
	#region 过滤逻辑
	/// <summary>
	/// The four filters differ only in the state they match. Each overwrites the shared tempConfig
	/// field and checks the player's level inclusively against display_lvl_low and display_lvl_top.
	/// </summary>
	private bool findActStatus0(object vo) {
		tempConfig = JsonUtil.getMiniObject (objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
		if ((vo as ActivityListVO).state == 0 
		    && PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low")
		    && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top") ) {
			return true;
		}else return false;
	}
	
	private bool findActStatus1(object vo) {
		tempConfig = JsonUtil.getMiniObject (objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
		if ((vo as ActivityListVO).state == 1
		    && PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low")
		    && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top") ) {
			return true;
		}else return false;
	}
	
	private bool findActStatus2(object vo) {
		tempConfig = JsonUtil.getMiniObject (objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
		if ((vo as ActivityListVO).state == 2
		    && PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low")
		    && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top") ) {
			return true;
		}else return false;
	}
	
	private bool findActStatus3(object vo) {
		tempConfig = JsonUtil.getMiniObject (objData, (vo as ActivityListVO).index.ToString()) as Dictionary<string, object>;
		if ((vo as ActivityListVO).state == 3 
		    && PlayerData.getInstance().data.lvl >= JsonUtil.getInt(tempConfig, "display_lvl_low")
		    && PlayerData.getInstance().data.lvl <= JsonUtil.getInt(tempConfig, "display_lvl_top") ) {
			return true;
		}else return false;
	}
	#endregion

	/// <summary>
	/// Does nothing until a detail build has created joinBtn. It then sets the button text from
	/// TowardsWelkinVO.isCanJoin.
	/// </summary>
	internal void setJoinBtn()
	{
		if (joinBtn != null)
		{
			if (!TowardsWelkinVO.isCanJoin) joinBtn.setText(LanUtil.getValue(101125));
			else joinBtn.setText(LanUtil.getValue(101122));
		}
	}
	
	/// <summary>
	/// 99999999 is the "nothing to preselect" sentinel, tested in setListData and
	/// selectDefaultItem.
	/// </summary>
	public static int activityId = 99999999;
	private  int lineGap = 3;
	/// <summary>
	/// Used only in the award row spacing in continueDetail.
	/// </summary>
	private  int perLineitem = 4;
	private ActivityMediator mediator;
	private Dictionary<string, object> objData;
	private DragList dragList;
	private ScrollContainer scontainer;
	private Dictionary<string, object> currConfig;
	private List<object> awardList;
	private UILabel infoText;
	private Image infoImage;
	private UIPanel awardPanel;
	private List<MonoBehaviour> awardImageArr;
	private UILabel detailText;
	private Vector2 textSize;
	/// <summary>
	/// Holds ActivityListVO entries in the order received; sorting and filtering affect only the
	/// list passed to dragList.
	/// </summary>
	private List<object> currList;
	private groupSprite titleImage;
	private groupSprite bgImage;
	private bool  isAutoSelect = false;
	private groupSprite allImage;
	private TileList tempTileList;
	private Button joinBtn;
    private Button rankBtn;
	public static ActivityWindow instance;
	private DragList packDragList;
	/// <summary>
	/// Every award item list created for the current detail, kept so removeDetail can dispose all
	/// of them.
	/// </summary>
	private List<DragList> packDragListArr = new List<DragList>();
	
	private Dictionary<string, object> tempConfig;
	/// <summary>
	/// Vertical layout cursor for the detail content; it grows more negative downward and is reset
	/// to 0 by setActDetail.
	/// </summary>
	private float detailY = 0;
}
