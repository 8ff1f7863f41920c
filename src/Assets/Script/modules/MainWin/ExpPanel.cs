/*
 * Builds a strip of menu icon buttons that slides up from below the bottom-middle UI and routes
 * each button click to the module it opens. getInstance creates the host GameObject. Its Awake
 * runs initUI, which creates the buttons and the social and pagoda sub-panels. initUI then runs
 * updateOpenIconData, which shows only icons whose function is opened and packs them left to right
 * with refreshPos. callShow tweens the strip up and starts a 5-second auto-hide. hide tweens it
 * back down. The static isShow flag and the isAutoHide flag are shared by every path. The
 * newbie-guide methods clear isAutoHide so the strip stays up while a guide points at an icon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class ExpPanel : MonoBehaviour {
	private NumTextInput glodInput;
	/// <summary>
	/// Set once by getInstance and returned on every later call.
	/// </summary>
	static ExpPanel instance = null;
	//只显示过的图标
	private List<CustomInlayButton> iconList;
	private UIPanel uipanel;
	/// <summary>
	/// True only between callShow and hide; btnClick ignores clicks while it is false.
	/// </summary>
	public static bool isShow = false;
	/// <summary>
	/// Stays false until initUI has filled iconList and the sub-panels, so updateOpenIconData
	/// cannot run on an empty list.
	/// </summary>
	bool isInitComplete = false;
	private BoxCollider boxC;
	private UIEventListener listener;
	private GameObject bgGo = null;
	/// <summary>
	/// Records whether the task trace arrow was visible when the strip opened, so hide can restore
	/// it through "hideTaskTishi".
	/// </summary>
	private bool showArrow = false;//是否显示了箭头
	/// <summary>
	/// While false, hide and showEverything(false) return early, which keeps the strip up during a
	/// newbie guide.
	/// </summary>
	bool isAutoHide = true;//是否自动隐藏
	/// <summary>
	/// Latch for onFrame so a held mouse button is handled once; hide or a miss clears it.
	/// </summary>
	bool isClick = false;

	PagodaPanel pagodaPanel = null;
	SocializePanel socializePanel = null;

	/// <summary>
	/// Shared by the raycasts in onFrame and clickAgain.
	/// </summary>
	RaycastHit hit;
	void Start () {
	}
	void Awake () {
		// Running initUI in Awake means the UI already exists when getInstance's AddComponent
		// returns the instance.
		initUI ();
	}
	//swf上的元素命名和图标名称必须要一样
	protected void initUI () {
		iconList = new List<CustomInlayButton> ();
		if (bgGo == null) {
			bgGo = UICreate.createGameObject (gameObject, 0, 0, 0);
			bgGo.name = "ExpPanel";
		}
		if(boxC == null){
			// A full-screen collider, centred half a screen up, catches any click that misses a
			// button, so clicking outside the icons hides the strip.
			boxC = gameObject.AddComponent<BoxCollider> ();
			boxC.center = new Vector3(0,GlobalVar.fullScreenHeight/2,0);
			boxC.size = new Vector3(GlobalVar.fullScreenWidth,GlobalVar.fullScreenHeight ,0);
			
			listener = UIEventListener.Get(gameObject);
			listener.onClick = onClick ;
		}
		if(uipanel == null){
			uipanel = gameObject.AddComponent<UIPanel>();
		}
		// Creation order does not matter; the order of the iconList.Add calls below sets the
		// left-to-right order.
		CustomInlayButton packBtn = CreateBtn(gameObject, "ExpPack", "icon_pack");
		CustomInlayButton roleBtn = CreateBtn(gameObject, "ExpRole", "icon_role_normal");
		CustomInlayButton petBtn = CreateBtn(gameObject, "ExpPet", "icon_pet");
		
		CustomInlayButton pagodaBtn = CreateBtn(gameObject, "ExpPagoda", "icon_pagoda");
		CustomInlayButton factionBtn = CreateBtn(gameObject, "ExpFaction", "icon_faction");
		CustomInlayButton socializeBtn = CreateBtn(gameObject, "ExpSocialize", "icon_socialize");
		CustomInlayButton auctionBtn = CreateBtn(gameObject, "ExpAuction", "icon_auction");
		CustomInlayButton MallBtn = CreateBtn(gameObject, "ExpMall", "icon_mall");
		CustomInlayButton equipBtn = CreateBtn(gameObject, "ExpEquip", "icon_forge");
		
		// Layout order is role, pack, equip, pet, pagoda, faction, socialize, auction, mall.
		iconList.Add(roleBtn);
		iconList.Add(packBtn);
		iconList.Add(equipBtn);
		iconList.Add(petBtn);
		iconList.Add(pagodaBtn);
		iconList.Add(factionBtn);
		iconList.Add(socializeBtn);
		iconList.Add(auctionBtn);
		iconList.Add(MallBtn);

		// The sub-panels hang off their buttons, start disabled, and are created only once because
		// of the null checks.
		if(socializePanel == null && socializeBtn){
			socializePanel = new SocializePanel(socializeBtn.gameObject, socializeBtn);
			socializePanel.SetLocation(0, 45, -10);
			socializePanel.SetEnable(false);
		}
		if(pagodaPanel == null && pagodaBtn){
			pagodaPanel = new PagodaPanel(pagodaBtn.gameObject, pagodaBtn);
			pagodaPanel.SetLocation(0, 45, -10);
			pagodaPanel.SetEnable(false);
		}

		// Must be set before updateOpenIconData, or that call returns without laying out icons.
		isInitComplete = true;
		updateOpenIconData ();
		
		// isAutoHide starts true, so this sequence takes the normal hide path and the strip starts
		// lowered with its collider off.
		isShow = false;
		isClick = false;
		AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
		showEverything (false);
		AppFacade.getInstance().SendNotification("hideTaskTishi",showArrow);
	}

	private CustomInlayButton CreateBtn(GameObject gameObject, string iconName, string spriteName){
		// Later lookups compare button names with the iconName strings passed in here.
		CustomInlayButton btn = MainWinUtil.getInlayIcon(gameObject, iconName, "expBtnBg", "", "", 85, 85, 0 , 0);
		btn.setDepth (3);
		// Depths stack as background 3, icon 5, title background 6 and title 7; the title sprite
		// name is the icon sprite name plus "_title".
		UISprite btnFg = UICreate.createUISprite(btn.gameObject, spriteName, 0, 0);
		btnFg.SetDimensions(85, 85);
		btnFg.depth = 5;
		btnFg.name = "btnFg";
		
		UISprite bgTitle = UICreate.createUISprite(btn.gameObject, "expTitleBg", 0 , -28);
		bgTitle.SetDimensions(62, 25);
		bgTitle.depth = 6;
		UISprite btnTitle = UICreate.createUISprite(btn.gameObject, spriteName+"_title", 0, -28);
		btnTitle.MakePixelPerfect ();
		btnTitle.depth = 7;
		return btn;
	}


	public void onFrame(){
		// Update is empty, so this polling runs only when onFrame is called.
		if(Input.GetMouseButton (0) && !isClick) {
			isClick = true;
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			// Only a hit on the strip's own full-screen collider hides it; a hit on anything else
			// clears the latch.
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider != null && (
					(hit.transform.parent != null && hit.transform.name == "ExpPanel") || hit.collider.name == "ExpPanel"
					)){
					// hide disables the collider through showEverything(false), which lets
					// clickAgain's second raycast reach whatever lies under the strip.
					hide();
					clickAgain();
				}else{
					isClick = false;
				}
			}
		}
	}

	private void clickAgain(){
		Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
		// This ray reaches farther (500) than the one in onFrame (100), so it can hit objects
		// behind the strip.
		if(Physics.Raycast(ray, out hit, 500)) {
			if(hit.collider != null){
				UIEventListener listenerTmp = hit.collider.transform.GetComponent<UIEventListener>();
				// Only objects with a UIEventListener get the click forwarded. The listener's own
				// onClick is preferred. Otherwise OnClick and OnPress(true) are sent with
				// DontRequireReceiver, so a target without those methods raises no error.
				if(listenerTmp != null) {
					if(listenerTmp.onClick != null) {
						listenerTmp.onClick(hit.collider.gameObject);
					} else {
						hit.collider.gameObject.SendMessage("OnClick", hit.collider.gameObject,SendMessageOptions.DontRequireReceiver );
						hit.collider.gameObject.SendMessage("OnPress",true,SendMessageOptions.DontRequireReceiver );
					}
				}
			}

		}
	}
	
	void Update () {
	}

	/// <summary>
	/// NGUI's click on the full-screen collider takes the same hide-and-forward path as onFrame.
	/// </summary>
	private void onClick(GameObject go){
		hide ();
		clickAgain ();
	}

	
	/// <summary>
	/// Resets six buttons (pet, pagoda, faction, socialize, role and pack) to their normal state
	/// and unit scale; equip, auction and mall are left alone.
	/// </summary>
	private void resetExpIconNormal(){
		CustomInlayButton btnTemp = null;
		btnTemp = getBtnByName ("ExpPet");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}

		btnTemp = getBtnByName("ExpPagoda");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}

		btnTemp = getBtnByName ("ExpFaction");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}
		
		btnTemp = getBtnByName ("ExpSocialize");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}
		
		btnTemp = getBtnByName ("ExpRole");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}
		
		btnTemp = getBtnByName ("ExpPack");
		if(btnTemp != null){
			btnTemp.showNormalState();
			btnTemp.setScale(Vector3.one);
		}
		
	}

	public void showNormalStata(){
		// Invoke looks the method up by name, so renaming resetExpIconNormal also requires
		// changing this string.
		Invoke ("resetExpIconNormal", 1f);
	}
	//刷新功能显示
	public void updateOpenIconData (){
		if (!isInitComplete)return; 

		if (socializePanel != null) {
			socializePanel.IconOpenSwitch();
		}
		if (pagodaPanel != null) {
			pagodaPanel.IconOpenSwitch();
		}

		// Role, pack and mall are never hidden here. Pagoda shows if any one of its three
		// functions is opened.
		getBtnByName ("ExpEquip").gameObject.SetActive(MainWinUtil.IsOpenedFunction ("equipintensify"));//装备界面
		getBtnByName ("ExpPet").gameObject.SetActive(MainWinUtil.IsOpenedFunction ("cutePet"));//宠物界面

		getBtnByName ("ExpPagoda").gameObject.SetActive (MainWinUtil.IsOpenedFunction ("Artifact") || MainWinUtil.IsOpenedFunction ("Masterpiece") || MainWinUtil.IsOpenedFunction ("TalismanUpgrade"));//宝塔图标

		getBtnByName ("ExpFaction").gameObject.SetActive(MainWinUtil.IsOpenedFunction ("faction"));//公会界面

		getBtnByName ("ExpSocialize").gameObject.SetActive(MainWinUtil.IsOpenedFunction ("friend"));//社交界面
		
		getBtnByName ("ExpAuction").gameObject.SetActive(MainWinUtil.IsOpenedFunction ("auction"));
		
		// Positions must be recomputed after any visibility change, or gaps would remain.
		refreshPos ();
	}
	
	private void refreshPos(){
		int count = iconList.Count;
		int showIndex = 0;
		// Hidden icons keep their old position and take no slot. For example, with equip hidden,
		// pet is the fourth entry but gets slot 2, so x = (-450 + 230) * winScale. Every icon also
		// gets btnClick rebound and depth reset.
		for(int i = 0; i < count; i ++){
			if(iconList[i].gameObject.activeSelf){
				iconList[i].setLocation(getPosXByIndex(showIndex), 60, -10);
				showIndex ++;
			}
			iconList[i].onClick = btnClick;
			iconList[i].setDepth(3);
		}
	}
	/// <summary>
	/// Returns the slot the named icon occupies, or would occupy if shown: the count of active
	/// icons before it. For example, with role and pack active and equip hidden, "ExpEquip" gives
	/// 2. An unknown name gives 0.
	/// </summary>
	private int getBtnIndexByName(string name){
		int count = iconList.Count;
		int index = 0;
		int showIndex = -1;
		for(int i = 0; i < count; i ++){
			if(iconList[i].gameObject.activeSelf){
				showIndex ++;
			}
			if(iconList[i].name == name){
				if(!iconList[i].gameObject.activeSelf)showIndex ++;
				index = showIndex;
				break;
			}
		}
		return index;
	}	
	/// <summary>
	/// Linear search by name; returns null when no icon matches.
	/// </summary>
	public CustomInlayButton getBtnByName(string name){
		int count = iconList.Count;
		CustomInlayButton result = null;
		for(int i = 0; i < count; i ++){
			if(iconList[i].name == name){
				result = iconList[i];
				break;
			}
		}
		return result;
	}
	//根据显示列表里排在第几个计算x坐标
	private int getPosXByIndex(int index){
		// Slot 0 sits at -450 and each slot is 115 further right, scaled by winScale and truncated
		// to int; slot 3 gives (-450 + 345) * winScale.
		float fromX = -450;
		return (int)((fromX + 115*index) * GlobalVar.winScale);
	}

	private void btnClick(GameObject btn){
		if (!isShow)return;

		CustomInlayButton button = btn.GetComponent<CustomInlayButton>();
		// The button's window position is passed in every ModuleParam built below.
		MyVector pos = MainWinUtil.getGoPosInWindow(button.gameObject);
		// Social and pagoda only toggle their sub-panels and leave the strip up. Every other
		// button hides it after sending.
		if(button.name == "ExpSocialize"){
			socializePanel.showOrHide();
		}else if(button.name == "ExpPagoda"){
			pagodaPanel.showOrHide();
		}else{
			if(button.name == "ExpRole"){
				// During a newbie guide, the role icon opens the guided function instead of
				// playerInfo.
				if(NewBieUtil.IsGuiding()){
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam (NewBieUtil.curGuideFun, 0, 1, pos));
				}else{
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("playerInfo", 0, 1, pos));
				}
			}else if(button.name == "ExpPack"){
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("pack", 0, 1, pos));
			}else if(button.name == "ExpEquip"){
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("equipintensify", 0, 1, pos));
			}else if(button.name == "ExpPet"){
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("cutePet", 0, 1, pos));
			}else if(button.name == "ExpFaction"){//仙盟
				// Faction does not use "menuOpen"; it sets FactionUtil's target position, calls
				// its handler and reports the tip-icon click.
				FactionUtil.targetPos = pos;
				FactionUtil.clickFactionIcon ();
				AppFacade.getInstance ().SendNotification ("sClickTipIcon", TipsIconVo.GetModuleIdByName("faction"));
			}else if(button.name == "ExpMall"){
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("Mall", 0, 1, pos));
			}else if(button.name == "ExpRank"){
				if(MainWinUtil.IsOpenedFunction ("ranking"))
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("ranking", 0, 1, pos));
				else
					AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("achievement", 0, 1, pos));
			}else if(button.name == "ExpAuction"){
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("auction", 0, 1, pos));
			}
			hide ();
			// If a guide cleared isAutoHide, the hide call just above returned early and the strip
			// stays up; auto-hiding is re-enabled for later closes.
			isAutoHide = true;
		}
	}

	public void callShow (int z) {
		//先移到下面
		gameObject.transform.localScale = new Vector3(1,1,1);
		// The strip snaps to its lowered spot, 250 below the bottom-middle anchor, before
		// showEverything tweens it up, so the slide always starts from below. Scale is reset to 1
		// here.
		gameObject.transform.localPosition = new Vector3(0, DataUtils.getBottomMiddleGo.transform.localPosition.y - 250,0);
		gameObject.SetActive (true);
		isShow = true;
		if(uipanel == null){
			uipanel = gameObject.AddComponent<UIPanel>();
		}
		// Drawn one level above the caller-supplied depth z.
		uipanel.depth = z+1;

		// Both sub-panels must already exist; initUI creates them.
		socializePanel.RefreshIcon();
		pagodaPanel.RefreshIcon();

		showEverything (true);
		if (isAutoHide) {
			// hide's CancelInvoke removes this pending call if the strip closes earlier.
			Invoke ("hide", 5);
		}
		GameObject tip = DataUtils.getTaskTraceArrawGo;
		// Hides the task arrow while the strip is up and remembers that it was shown.
		if(tip != null && tip.activeSelf){
			showArrow = tip.activeSelf;
			AppFacade.getInstance ().SendNotification ("hideTaskTishi", false);
		}
	}

	/// <summary>
	/// Only visible icons count toward the tip badge.
	/// </summary>
	public bool isHasTips(){
		for (int i = 0; i < iconList.Count; i ++) {
			if(iconList[i].gameObject.activeSelf){
				if(iconList[i].isHasTips)return true;
			}
		}
		return false;
	}
	public static ExpPanel getInstance(){
		if (instance == null) {
			GameObject panelTop = new GameObject();
			GameObject topLeftCornerGo = DataUtils.getWindowUIGo;
			instance = panelTop.AddComponent<ExpPanel> ();
			// The host object takes the window UI object's layer and is parented under it, scaled
			// by winScale.
			panelTop.layer = topLeftCornerGo.layer;
			panelTop.name = "ExpPanel";
			panelTop.transform.parent = topLeftCornerGo.transform;
			panelTop.transform.localPosition = new Vector3(0, 0,0);
			panelTop.transform.localScale = Vector3.one * GlobalVar.winScale;
			isShow = false;
			//初始化时先放到下面不显示
			iTween.MoveTo (panelTop, iTween.Hash ("position", new Vector3(0, (float)DataUtils.getBottomMiddleGo.transform.localPosition.y - 250,0), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));
		}
		return instance;
	}
	public void hide(){
		if (!isAutoHide) {//如果播放引导，保持显示
			return;
		}
		// Cancels the 5-second auto-hide scheduled by callShow.
		CancelInvoke ("hide");
		isShow = false;
		isClick = false;
		AppFacade.getInstance().SendNotification("hideOrShowBottom", true);
		showEverything (false);
		AppFacade.getInstance ().SendNotification ("hideTaskTishi", showArrow);
	}

	private void showEverything(bool isShow){
		// The parameter shadows the static isShow. Hiding is skipped while a guide holds the strip
		// open, but showing always proceeds.
		if (!isAutoHide && !isShow)return;
		// The full-screen collider is enabled only while shown, so it never blocks clicks once the
		// strip is down.
		if (boxC != null) {
			boxC.enabled = isShow;
		}
		if (isShow) {
			// The shown position is 6 below the bottom-middle anchor; the hidden position is 250
			// below it.
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3(0, DataUtils.getBottomMiddleGo.transform.localPosition.y - 6,0), "time", MainWinUtil.flashShowTime, "islocal", true, "oncomplete", "SwithOutEnd"));
		}else{
			iTween.MoveTo (gameObject, iTween.Hash ("position", new Vector3(0, (float)DataUtils.getBottomMiddleGo.transform.localPosition.y - 250,0), "time", MainWinUtil.flashHideTime, "islocal", true, "oncomplete", "SwithOutEnd"));

			// Lowering the strip also closes any open sub-panel.
			if(socializePanel != null)socializePanel.SetEnable(false);
			if(pagodaPanel != null)pagodaPanel.SetEnable(false);
		}
	}

	
	/************************新手引导接口****************************/
	//取得要打开的图标
	string newbieIconName = null;
	CustomInlayButton newbieIcon = null;
	public CustomInlayButton GetIcon(string iconName){
		// For example, "Pet" becomes "ExpPet". Auto-hide is turned off so the strip stays while
		// the guide points at the icon. A hidden icon is revealed through AddNewIcon, and null is
		// returned after logging when no icon matches.
		newbieIconName = "Exp" + iconName;
		newbieIcon = getBtnByName (newbieIconName);
		isAutoHide = false;
		if (newbieIcon == null) {
			DebugManager.LogError("no icon: "+newbieIconName);
		}else{
			if(!newbieIcon.gameObject.activeSelf){
				AddNewIcon();
			}
		}
		return newbieIcon;
	}
	//播放新手引导
	public void ShowNewbie(bool isOnlyTip = false){
		// The tip-only path ends the guide and restores auto-hide; for the Artifact guide it also
		// delays the task panel by 2 seconds.
		if(isOnlyTip){
			isAutoHide = true;
			if(NewBieUtil.IsGuiding("Artifact"))TaskPanel.instance.startDelay(2f);
			NewBieUtil.GuideOver();
		}else if(newbieIcon != null){
			// Opens the module matching the current guide, starting from the icon's position. Any
			// other guide gets a pointer on the icon. This needs GetIcon to have set newbieIcon.
			MyVector iconPos = MainWinUtil.getGoPosInWindow(newbieIcon.gameObject) ;
			if(NewBieUtil.IsGuiding("mount")){//坐骑
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("mount", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("equipintensify")){//强化
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("equipintensify", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("EquipResolve")){//分解
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("EquipResolve", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("equipwash")){//洗练
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("equipwash", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("EquipInlay")){//镶嵌
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("EquipInlay", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("faction")){//仙盟
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("factionListWindow", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("ChangeLifeWindow")){//渡劫
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("ChangeLifeWindow", 0, 1, iconPos));
			}else if(NewBieUtil.IsGuiding("PetFuse") || NewBieUtil.IsGuiding("PetGrowUp") || NewBieUtil.IsGuiding("PetForgeSoul")|| NewBieUtil.IsGuiding("PetSkillPanel")){//仙侣
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("cutePet", 0, 1, iconPos));
			}else{
				NewBieUtil.ShowGuiding(newbieIcon, null, 0, 0.01f);
			}
			// isAutoHide is still false from GetIcon here, so hide returns early; auto-hide is
			// restored on the next line.
			hide ();
			isAutoHide = true;
		}
	}
	
	public void AddNewIcon(){
		// The slot is taken while the icon is still hidden. For example, with role, pack and pet
		// active and equip hidden, equip gets slot 2 and pet slides to slot 3 over
		// newIconShowTime.
		int index = getBtnIndexByName(newbieIconName);
		int count = iconList.Count;
		int nums = 0;
		for(int i = 0; i< count; i++){
			if(iconList[i].gameObject.activeSelf){
				if(i > iconList.IndexOf(newbieIcon)){
					nums ++;
					iTween.MoveTo(iconList[i].gameObject, iTween.Hash("position", new Vector3(getPosXByIndex(index+nums), 60, -10), "time", MainWinUtil.newIconShowTime, "islocal", true));
				}
			}
		}
		// The new icon is placed at y 63, not the 60 that refreshPos uses.
		newbieIcon.gameObject.SetActive (true);
		newbieIcon.setLocation (getPosXByIndex(index), 63, -10);
	}
	
	/**
	 * 添加图标的tips提示
	 * */
	public void SetTipsData(string btnName){
		// The list under "expTips.<btnName>" holds tip ids. Each id's module is read from
		// "singleTip.<id>.module". The badge shows as soon as one tip has status 1 and its module
		// is opened.
		List<object> tipsList = JsonUtil.getMiniObject (TipsConfig.getConfig (), "expTips."+btnName) as List<object>;
		string tipsIconName = "";
		bool isShowTips = false;
		CustomInlayButton btn = getBtnByName (btnName);
		if (btn == null)return;
		for(int i = 0; i < tipsList.Count; i ++){
			tipsIconName = JsonUtil.getString(TipsConfig.getConfig (), "singleTip." + tipsList[i] + ".module");
			if(!string.IsNullOrEmpty(tipsIconName) && TipsIconVo.tipsStatue.ContainsKey (System.Convert.ToInt32(tipsList[i]))){
				if(TipsIconVo.tipsStatue[System.Convert.ToInt32(tipsList[i])] == 1 && MainWinUtil.IsOpenedFunction(tipsIconName)  ){
					isShowTips = true;
					break;
				}
			}
		}
		btn.ShowTips(isShowTips);
	}

	/**
	 * 社交界面和宝塔界面的对话提示情况
	 * */
	public void CustInlayBtnShowTips(string iconName, bool isShow){
		CustomInlayButton iconBtn = null;

		// The icon is looked up in the pagoda panel first, then in the social panel. Whichever
		// panel owns it then recomputes its own combined tip state.
		if(iconBtn == null && pagodaPanel != null)iconBtn =  pagodaPanel.GetIconByName(iconName);
		if(iconBtn == null && socializePanel != null)iconBtn =  socializePanel.GetIconByName(iconName);
		if(iconBtn != null){
			iconBtn.ShowTips(isShow);
		}

		if(pagodaPanel != null && pagodaPanel.GetIconByName(iconName) != null)
			pagodaPanel.SetTipsData();
		if(socializePanel != null && socializePanel.GetIconByName(iconName) != null)
			socializePanel.SetTipsData();
	}
}
