/*
 * Builds and runs the leaderboard window: initUI lays out a decorated model area, a row for the
 * player's own rank, send-flower and add-friend buttons, a horizontal list of rank rows and a
 * vertical list of category tabs. OnLaterStart registers a RankingMediator and sends
 * "sGetRankList" for rank type 1. Result tables go to setDatas, which either appends a page or
 * replaces the rows. setModel shows the selected entry's character, mount or pet and records its
 * role id for the two buttons. destroy clears the static fields and the selection state held in
 * RankDataCenter, removes the mediator and unloads the ranking atlas.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using Proto;
using AssemblyCSharp;

//所有排行榜窗口
public class RankingWindow : Window
{
	
	/// <summary>
	/// Created and registered in OnLaterStart; destroy removes it by the name "RankingMediator".
	/// </summary>
	private RankingMediator mediator;
	DragList dragList;//数据列表
	DragList titleDragList;//标签列表
	/// <summary>
	/// isCreate and isWaiting work together: a show() that runs before initUI finishes sets
	/// isWaiting, and initUI calls show() again once everything exists.
	/// </summary>
	private bool isCreate = false;//是否全部创建完成
	private bool isWaiting = false;//是否等待创建完成
	private Dictionary<string, object> configData;//配置数据
	private UILabel titleLal;

	private RankingListCell myHangInfo;
	public RankModelPanel modelPanel;
	public static bool IsRanking = false;//是否正在打开排行榜
	public static GameObject rankWindow;
	private UISprite modelBg;
	private UISprite titleBg;
	private UISprite bgSprite;
	private UISprite myrankBg;
	/// <summary>
	/// Set only when setModel shows a "roles" model, and read by SendFlower and BeFriend; until
	/// then it holds 0.
	/// </summary>
	private long currRoleId;
	private UIAtlasSimpleBg sendFlower;
	private UIAtlasSimpleBg beFriend;
	
	public static RankingWindow instance;
	
	public RankingWindow():base()
	{
		// The static instance always points at the most recently constructed window.
		instance = this;
	}
	//重写父类
	protected override void OnStart()
	{
		this.isModel = true;
		this.setSize(1038, 598);
		initUI();
		IsRanking = true;
		gameObject.transform.localScale = Vector3.one;
		// Invoke finds the method by its name string, so renaming delaySetImageList without
		// changing this string leaves the tab list empty.
		base.Invoke("delaySetImageList", 0.1f);
	}
	
	//重写父类
	protected override void OnLaterStart()
	{
		base.OnLaterStart();
		// The first request asks for rank type 1 with isFirstTime 0; page requests from
		// newDataCallBack send 1.
		Hashtable hash = new Hashtable();
		hash.Add("rankType", 1);
		hash.Add("isFirstTime", 0);
		mediator = new RankingMediator(this);
		AppFacade.getInstance().RegisterMediator(mediator);
		AppFacade.getInstance().SendNotification("sGetRankList",hash);
	}
	
	//初始化UI
	protected void initUI()
	{
		configData = RankDataCenter.getConfig();
		gameObject.name = "ranking";
		GameObject tabs = new GameObject("ButtonList");
		tabs.layer = content.layer;
		tabs.transform.parent = content.transform;
		tabs.AddComponent<ButtonList>().setType((int)ButtonList.ListType.RANKING, "ranking");
		GameObject go = UICreate.createGameObject(content, 0, 0);
		myHangInfo = go.AddComponent<RankingListCell>();
		myHangInfo.transform.localPosition = new Vector3(559, -474, -2);
		UISprite sp;
		
		modelBg = UICreate.createUISprite(content, "defaultBoard3", 273, -325);
		modelBg.depth = 1;
		modelBg.SetDimensions(457, 363);
		modelBg.name = "ModelBg";
		
		//右上角花瓣
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDecorate0");
		sp.SetDimensions(84, 46);
		sp.transform.localScale = new Vector2(-1, -1);
		sp.transform.localEulerAngles = new Vector3(0, 0, 140);
		sp.depth = modelBg.depth;
		// NGUI widget sizes are ints, so this is integer math: x = 457/2 - 84/2 + 6 = 228 - 42 + 6
		// = 192, y = 363/2 - 46/2 + 6 = 181 - 23 + 6 = 164, which puts the petal 6 units past the
		// top-right corner.
		sp.transform.localPosition = new Vector2(modelBg.width / 2 - sp.width / 2 + 6, modelBg.height / 2 - sp.height / 2+6);
		
		//右下角花瓣
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDecorate0");
		sp.SetDimensions(84, 46);
		sp.transform.localScale = new Vector2(-1, 1);
		sp.transform.localEulerAngles = new Vector3(0, 0, -140);
		sp.depth = modelBg.depth;
		// 363 / -2 truncates toward zero to -181, so y = -181 + 23 - 6 = -164, mirroring the
		// top-right petal.
		sp.transform.localPosition = new Vector2(modelBg.width / 2 - sp.width / 2+6, modelBg.height / -2 + sp.height / 2 -6);
		
		//左下角花瓣
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDecorate0");
		sp.SetDimensions(84, 46);
		sp.transform.localEulerAngles = new Vector3(0, 0, 140);
		sp.depth = modelBg.depth;
		sp.transform.localPosition = new Vector2(modelBg.width / -2 + sp.width / 2 - 6, modelBg.height / -2 + sp.height / 2 - 6);
		
		//右下角花瓣
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDecorate1");
		sp.SetDimensions(32, 25);
		sp.depth = modelBg.depth;
		sp.transform.localPosition = new Vector2(modelBg.width / 2 - sp.width / 2, modelBg.height / -2 + sp.height / 2);
		
		//左上角花瓣
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDecorate1");
		sp.SetDimensions(32, 25);
		sp.transform.localScale =new Vector2(-1, -1);
		sp.depth = modelBg.depth;
		sp.transform.localPosition = new Vector2(modelBg.width / -2 + sp.width / 2, modelBg.height / 2 - sp.height / 2);
		
		//龙
		sp = UICreate.createUISprite(modelBg.gameObject, "flowerDragon");
		sp.transform.localScale=new Vector3(-1,1,1);
		sp.depth = modelBg.depth+1;
		
		bgSprite = UICreate.createUISprite(content, "defaultBaseboard3", 500, -324);
		bgSprite.SetDimensions(929, 382);
		bgSprite.name = "BgSprite";
		
		titleBg = UICreate.createUISprite(content, "titleBg4", 732, -157);
		titleBg.SetDimensions(458, 33);
		titleBg.depth = 1;
		titleBg.name = "TitleBg";

		titleLal = UICreate.createLabel(content, LanUtil.getValue("100381"), 0, 0, 100, 30);
		titleLal.transform.localPosition = new Vector3(521,-157,0);
		titleLal.name = "TitleLabel";
		titleLal.effectStyle = UILabel.Effect.Shadow;
		titleLal.effectColor = FontConfig.purple;

		UISprite bg = UICreate.createUISprite(content, "hangBtnNormal", 102, -455 );
		bg.depth = 2;
		// The icon gets UIButtonScale for press feedback; its parent bg is shown or hidden as a
		// whole by setModel.
		sendFlower = UICreate.createUIAtlasSimpleBg(bg.gameObject, UrlManager.ModuleAtlasPath("ranking", "send_flower", "uiatlas"), 0, 0, 80, 80);
		sendFlower.depth = 3;
		sendFlower.gameObject.AddComponent<UIButtonScale>();
		UILabel labe = UICreate.createColorLabel(bg.gameObject, LanUtil.getValue(111408), 0, 0, 100, 30);
		labe.pivot = UIWidget.Pivot.Center;
		labe.gradientBottom = new Color32(210, 169, 173, 255);
		labe.transform.localPosition = new Vector3(0,-35f,-1);
		labe.effectStyle = UILabel.Effect.Outline;
		labe.effectColor = new Color32(62, 36, 45, 255);
		labe.depth = 3;
		// NGUI only sends clicks to objects with a collider, so the collider is sized to the 80x80
		// icon and the click handler is attached to that same object.
		UnityEngine.BoxCollider sendBoxCollider = sendFlower.gameObject.AddComponent<BoxCollider>() as UnityEngine.BoxCollider;
		sendBoxCollider.size = new Vector3(sendFlower.width, sendFlower.height);
		UIEventListener.Get(sendBoxCollider.gameObject).onClick = this.SendFlower;

		//加好友按钮
		bg = UICreate.createUISprite(content, "hangBtnNormal", 440, -455 );
		bg.depth = 2;
		beFriend = UICreate.createUIAtlasSimpleBg(bg.gameObject, UrlManager.ModuleAtlasPath("ranking", "be_friend", "uiatlas"), 0, -5, 80, 80);
		beFriend.depth = 3;
		beFriend.gameObject.AddComponent<UIButtonScale>();
		labe = UICreate.createColorLabel(bg.gameObject, LanUtil.getValue(111412), 0, 0, 100, 30);
		labe.pivot = UIWidget.Pivot.Center;
		labe.gradientBottom = new Color32(210, 169, 173, 255);
		labe.transform.localPosition = new Vector3(0,-35f,-1);
		labe.effectStyle = UILabel.Effect.Outline;
		labe.effectColor = new Color32(62, 36, 45, 255);
		labe.depth = 3;
		UnityEngine.BoxCollider addBoxCollider = beFriend.gameObject.AddComponent<BoxCollider>() as UnityEngine.BoxCollider;
		addBoxCollider.size = new Vector3(beFriend.width, beFriend.height);
		UIEventListener.Get(addBoxCollider.gameObject).onClick = this.BeFriend;
		
		// Rank rows are RankingListCell instances; the scroll bar is hidden.
		dragList = new DragList(content, new Vector4(172, -106, 436, 287), DragList.Horizontal, "dragList");
		dragList.setCell<RankingListCell>(54, 436, 1, 1, 170);
		dragList.setLocation(558, -218, -1);
		dragList.setBarVisible(false);
		UIDraggablePanel panel = dragList.uiDPanel;
		// Delegate.Combine adds OnDragFinish while keeping any handlers already on the panel.
		panel.onDragFinished = (UIDraggablePanel.OnDragFinished)Delegate.Combine(panel.onDragFinished, new UIDraggablePanel.OnDragFinished(this.OnDragFinish));
		// With paging on, newDataCallBack is the list's next-page callback and requests more rows
		// for the current category.
		dragList.isNeedToLoadNextData = true;
		dragList.autoRefreshNextPageCallBack = this.newDataCallBack;
		
		titleDragList = new DragList(content, new Vector4(401, -6, 920, 106), DragList.Vertical, "titleDragList");
		titleDragList.setCell<RankImageCell>(99, 106, 1, 1, 0, -4);
		titleDragList.setLocation(98, -76, -1);
		titleDragList.setBarLocation(769, -100, -2);
		titleDragList.setBarVisible(false);
		
		modelPanel = content.AddComponent<RankModelPanel>();
		modelPanel.name = "Model";
		
		// Marks creation done and then replays a show() that arrived too early.
		isCreate = true;
		if (isWaiting)
		{
			isWaiting = false;
			show();
		}
		// Depths are set relative to the parent so the lists and title draw above the window's own
		// layers.
		dragList.depth = getParentDepth() + 1;
		titleDragList.depth = getParentDepth() + 1;
		titleLal.depth = getParentDepth() + 1;
	}

	private void BeFriend(GameObject go){
		// Players below level 2 get no reaction from the button, not even a message.
		if(PlayerData.getInstance().data.lvl >= 2){
			FriendUtil.addTo(currRoleId,FriendUtil.TYPE_GOODFRIEND);
		}
	}
	
	//赠送玫瑰花
	private void SendFlower(GameObject go)
	{
		// Before any role model is shown currRoleId is 0, so this check does not stop a click made
		// at that point.
		if(currRoleId == PlayerData.getInstance().data.roleId){ //不能给自己送花
			OperateAlert.getInstance().show(LanUtil.getValue(110077));
			return;
		}

		if(RankModelPanel.instance != null)
			RankModelPanel.instance.SetModelVisible(false);

		MarryUtil.selectedUserId = currRoleId;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("chooseFlowerWindow"));
	}

	private void OnDragFinish()    
	{         
		// Example: releasing the list at local y -260 starts a spring back with strength 15, while
		// -240 leaves it where it is.
		if(dragList.uiPanel.transform.localPosition.y <= -250f)
			SpringPanel.Begin(dragList.uiPanel.gameObject, Vector3.one, 15f);
	}
	
	//延迟设置排行榜图片
	private void delaySetImageList()
	{
		// The config entry "type" lists category keys; a key such as "3" becomes a tab with name
		// from "3.name" and index 3. Convert.ToInt32 throws if a key is not numeric.
		List<object> list = JsonUtil.getMiniObject(configData, "type") as List<object>;
		List<object>  data = new List<object>();
		int len = list.Count;
		for(int i = 0;i < len;i++)
		{
			Hashtable hash = new Hashtable();
			hash.Add("name", JsonUtil.getString(configData, list[i] + ".name"));
			hash.Add("index", Convert.ToInt32(list[i]));
			data.Add(hash);
		}
		titleDragList.setListData(data);
		data = null;
	}
	
	//向下滑动请求更新
	private void newDataCallBack()
	{
		Hashtable hash = new Hashtable();
		// Uses the currently selected tab, which destroy resets to -1.
		hash.Add("rankType", RankDataCenter.currentSelectedImage);
		hash.Add("isFirstTime", 1);
		AppFacade.getInstance().SendNotification("sGetRankList", hash);
	}
	
	//调用父类show方法
	public override void show()
	{
		base.show();
		isHaveModel = true;
		// If show() arrives before initUI has run, only the flag is set and initUI finishes the
		// show later.
		if (!isCreate)
		{
			isWaiting = true;
		}else{
			gameObject.transform.localScale = Vector3.one;
		}
	}
	
	/// <summary>
	/// The lists are disposed and the static and RankDataCenter state is reset before base.destroy
	/// runs last.
	/// </summary>
	public override void destroy()
	{
		rankWindow = null;
		dragList.dispose();
		dragList = null;
        titleDragList.dispose();
        titleDragList = null;
		IsRanking = false;

		modelPanel.disposeAll();
		myHangInfo.clean();
		titleBg = null;
		bgSprite = null;
		myrankBg = null;
		if(modelBg != null)
		{
			modelBg = null;
		}
		if(beFriend != null) {
			beFriend.Clean();
			beFriend = null;
		}
		if(sendFlower != null) {
			sendFlower.Clean();
			sendFlower = null;
		}

		// Clearing the selected cells and setting both indices to -1 means the next window starts
		// with no tab or row selected.
		RankDataCenter.currentSelectedIndexCell = null;
		RankDataCenter.currentSelectedImageCell = null;
		RankDataCenter.currentSelectedImage = -1;
		RankDataCenter.currentSelectedIndex = -1;
		AppFacade.getInstance().RemoveMediator("RankingMediator");
		LoadManager.getInstance().removeResource(UrlManager.ModelPath("ranking", "uiatlas"));
		base.destroy();
	}

	/// <summary>
	/// Rank type of the last result that had rows; it starts at 0 and empty results never change
	/// it.
	/// </summary>
	private int type;
	public void setDatas(System.Object obj) {
		Hashtable table = obj as Hashtable;
		// An empty result always shows the alert, but clears the rows, model and own-rank row only
		// when it is for a different category. Example: with type 2 on screen, an empty type 5
		// reply clears everything, while an empty page for type 2 keeps the current rows.
		if ((table["list"] as List<object>).Count <= 0 || (table["list"] as List<object>) == null) {
			OperateAlert.getInstance().show(LanUtil.getValue("100382"));
			if(type != (int)table["rankType"]){
				dragList.setListData(table["list"] as List<object>);
				modelPanel.setMountOrPetModel("","");
				myHangInfo.mySelfSetData(null,(int)table["rankType"]);
			}
			return;
		}
		this.type = (int)table["rankType"];
		int dataType = (int)table["dataType"];
		// The player's own rank row is refreshed from rankRecord for every non-empty result.
		myHangInfo.mySelfSetData((Proto.ProtoRankRecord)table["rankRecord"],(int)table["rankType"]);
		// The title comes from the config key "<rankType>.proName", for example "3.proName" for
		// rank type 3.
		titleLal.text = JsonUtil.getString(configData, (int)table["rankType"] + ".proName");
		LanUtil.ChangeToLabel(titleLal, content);
		// dataType 1 means another page and is appended; any other value replaces the rows, with
		// the list set to empty before the new rows go in.
		if (dataType == 1)
		{
			AddNewDatas(table["list"] as List<object>);
		}
		else
		{
			dragList.setListData(new List<object>());
			dragList.setListData(table["list"] as List<object>);
		}
	}
	
	//添加新数据
	public void AddNewDatas(List<object> arr)
	{
		// Null or empty pages are ignored, so the window scale is reset only when rows are added.
		if (arr != null && arr.Count > 0){
			gameObject.transform.localScale = Vector3.one;
			dragList.addNewData(arr);
		}
	}

	public void setModel(Proto50100702 vo)
	{
		// Both buttons are shown only when the category's modelPath is "roles", since they act on
		// currRoleId.
		string path = JsonUtil.getString(configData, vo.rank_type + ".modelPath");
		sendFlower.parent.gameObject.SetActive(path == "roles");
		beFriend.parent.gameObject.SetActive(path == "roles");
		// Any path other than "roles" or "mounts" leaves the current model and currRoleId
		// unchanged.
		switch(path){
			case "roles":
				currRoleId=vo.role_id;
				UsData usData = new UsData();
				usData.gender = vo.sex;
				usData.career = vo.career;
				// The source character id is derived from career and sex together.
				usData.srcCid = AnUtil.getUserCId(vo.career, vo.sex);
				usData.category = "roles";
				usData.nickname = "";
				usData.hp = 1;
				usData.kind = AnKind.USER;
				usData.wingId = vo.top_wing_id;
				usData.wingLvl = vo.top_wing_level;
				usData.allIntensifyLvl = vo.equip_refine_view_index;
				usData.masterpiece = vo.fairy_act;
				usData.IsUI = true;
				// An id of 0 means no item in that slot, and the slot is then left out of the
				// model; each id is passed to getInstanceEquipVo as a string.
				if(vo.clothes != 0) { //服饰
					EquipVO equipVO = new EquipVO();
					equipVO = equipVO.getInstanceEquipVo(equipVO, vo.clothes.ToString());
					usData.equipList.Add(ToolUtil.PART_CLOTH, equipVO);
				}
				if(vo.weapon != 0) { //武器  
					EquipVO equipVO = new EquipVO();
					equipVO = equipVO.getInstanceEquipVo(equipVO, vo.weapon.ToString());
					equipVO.intensifyLevel = vo.weapon_refine_lvl;
					usData.equipList.Add(ToolUtil.PART_WEAPON, equipVO);
				}
				//时装
				if(vo.fashion_clothes != 0) {//服饰
					EquipVO equipVO = new EquipVO();
					equipVO = equipVO.getInstanceEquipVo(equipVO, vo.fashion_clothes.ToString());
					usData.fashionList.Add(ToolUtil.PART_CLOTH, equipVO);
				}
				if(vo.fashion_weapon != 0) {
					EquipVO equipVO = new EquipVO();
					equipVO = equipVO.getInstanceEquipVo(equipVO, vo.fashion_weapon.ToString());
					usData.fashionList.Add(ToolUtil.PART_WEAPON, equipVO);
				}
				modelPanel.setPeopleModel(usData);	
				break;
			case "mounts":
				// Rank type 4 shows the mount by its mounter id; any other type with this path
				// shows a pet by pet_sort, still under the "mounts" category.
				if(vo.rank_type == 4){ //坐骑
					modelPanel.setMountOrPetModel("mounts", vo.mounter.ToString());
				}else{ //宠物
					modelPanel.setMountOrPetModel("mounts", vo.pet_sort.ToString());
				}
				break;
		}	
	}
}
