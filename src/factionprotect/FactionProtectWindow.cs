/*
 * Lets a faction start or enter the faction protect event at one of three difficulties. OnStart
 * registers a FactionProtectMediaor and runs initUI, which builds the layout, leaves both action
 * buttons disabled and then sends "sFactionProtectWinInfo". rInfo takes a Hashtable with state and
 * mode: state sets the status text and enables the open or enter button, and mode moves the
 * selection frame. onBtnClick turns the chosen diffLevel 1–3 into a level 0–2 for the open
 * request. destroy disposes the inlay buttons, unloads the faction atlas and removes the mediator
 * by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class FactionProtectWindow : Window {
	/// <summary>
	/// Difficulty selected in the window, from 1 to 3. The open request and rInfo's mode use 0 to 2
	/// instead.
	/// </summary>
	private int diffLevel=1;
	
	private AppFacade appFacade;
	private SimpleBg mapImage;
	private UILabel descLabel;
	
	private CustomInlayButton normalBtn;
	private CustomInlayButton diffBtn;
	private CustomInlayButton hellBtn;
	private Button openBtn;
	private Button enterBtn;
	private UILabel stateLabel;
	private ScrollContainer scontainer;
	private UISprite itemImage2;
	private UISprite itemImage3;
	private UISprite itemImage4;
	
	private UISprite selectImage;
	private UISprite bg2;
	private UILabel tipLabel;
	private CustomInlayButton tipsIcon;
	
	protected override void OnStart() {
		updateReaderQ (3400);
		this.gameObject.name="factionProtect";
		
		setSize(1038,598);
		appFacade=AppFacade.getInstance();
		// destroy removes this mediator by the name "FactionProtectMediaor", so it is registered
		// once per window instance.
		AppFacade.getInstance().RegisterMediator(new FactionProtectMediaor(this));
		
		StartCoroutine(initUI());
	}
	private IEnumerator initUI() {
		
		mapImage=UICreate.createSimpleBg(content,UrlManager.GetImagesPath("faction/factionProtectBg.png"),250,-210,432,294);
		mapImage.depth=1;
		
		scontainer=UICreate.createScrollContainer(content);
		scontainer.dragable=true;
		scontainer.setLocation(551,-72,0);
		scontainer.setSize(387,270);
		// The description label is created in addDetail once the scroll container reports
		// completion, not here.
		scontainer.onComplete=addDetail;
		scontainer.setDepth(getParentDepth()+1);
		
		itemImage2=UICreate.createUISprite(content,"defaultBaseboard5",716,-210);
		itemImage2.name="itemImage2";
		itemImage2.SetDimensions(487,297);
		itemImage2.depth=1;
		
		itemImage3=UICreate.createUISprite(content,"defaultBaseboard3",497,-290);
		itemImage3.name="itemImage3";
		itemImage3.SetDimensions(943,474);
		itemImage3.depth=0;
		
		itemImage4=UICreate.createUISprite(content,"defaultBaseboard5",716,-442);
		itemImage4.name="itemImage4";
		itemImage4.SetDimensions(488,156);
		itemImage4.depth=1;
		
		
		bg2 = UICreate.createUISprite (gameObject, "titleBg6", 259,-430);
		bg2.depth=1;
		bg2.type =UISprite.Type.Sliced;
		bg2.SetDimensions (298, 35);
		
		tipsIcon = UICreate.createCustomInlayButton (content, "factionProtectTipBg", "factionProtectTipBg", "click_Mask", "", 263, -495, onClickIntroduceHandler, "faction", true);
		tipsIcon.setSize (199, 52);
		tipsIcon.setDepth (1);
		
		stateLabel=UICreate.createLabel(content,"label",0,0,100,30,20);
		stateLabel.depth=1;
		stateLabel.name="stateLabel";
		stateLabel.text="";
		stateLabel.alignment=NGUIText.Alignment.Center;
		stateLabel.pivot=UIWidget.Pivot.Center;
		stateLabel.transform.localPosition=new Vector3(263,(-382),0);
		stateLabel.effectStyle=UILabel.Effect.Outline;
		stateLabel.effectColor=new Color(147f/255f,45f/255f,205f/255f);
		stateLabel.depth=3;
		stateLabel.fontSize=24;
		
		tipLabel=UICreate.createLabel(content,"label",0,0,100,30,20);
		tipLabel.depth=2;
		tipLabel.name="tipLabel";
		tipLabel.text=LanUtil.getValue(104848);
		tipLabel.transform.localPosition=new Vector3(171,(-495),0);
		tipLabel.effectStyle=UILabel.Effect.Outline;
		tipLabel.effectColor=new Color(85f/255f,53f/255f,70f/255f);
		tipLabel.fontSize=23;
		
		
		normalBtn=UICreate.createCustomInlayButton(content,"normalBtn","btnnormal","",
			"",535,-442,onChooseClick,"faction",true);
		normalBtn.setDepth(2);
		normalBtn.setSize(92,92);
		
		diffBtn=UICreate.createCustomInlayButton(content,"diffBtn","btnhard","",
			"",647,-442,onChooseClick,"faction",true);
		diffBtn.setDepth(2);
		diffBtn.setSize(92,92);
		
		hellBtn=UICreate.createCustomInlayButton(content,"hellBtn","btnveryhard","",
			"",758,-442,onChooseClick,"faction",true);
		hellBtn.setDepth(2);
		hellBtn.setSize(92,92);
		
		// The selection frame starts as a child of the normal button; onChooseClick reparents it
		// to the chosen button.
		selectImage=UICreate.createUISprite(normalBtn.gameObject,"hangBtnClick",0,0);
		selectImage.depth=3;
		
		if(openBtn==null){
			openBtn=UICreate.createButton(content,"button",0,0,125,54,22);
			openBtn.setText(LanUtil.getValue("104812"));
			openBtn.name="openBtn";
			openBtn.setSize(118,58);
			openBtn.setLocation(890,-400,-10);
			openBtn.onClick=onBtnClick;
			openBtn.setDepth(2);
			openBtn.effectStyle(UILabel.Effect.Outline,new Color(24f/255f,83f/255f,116f/255f));
			
			// Both action buttons stay disabled until rInfo applies the server state.
			openBtn.enable=false;
		}
		
		if(enterBtn==null){
			enterBtn=UICreate.createButton(content,"button",0,0,125,54,22);
			enterBtn.setText(LanUtil.getValue("104813"));
			enterBtn.name="enterBtn";
			enterBtn.setSize(118,58);
			enterBtn.setLocation(890,-485,-10);
			enterBtn.onClick=onBtnClick;
			enterBtn.setDepth(2);
			enterBtn.effectStyle(UILabel.Effect.Outline,new Color(24f/255f,83f/255f,116f/255f));
			
			enterBtn.enable=false;
		}
		
		
		// Resets to normal, which matches the selection frame's starting parent.
		diffLevel=1;
		
		// The info request is sent only after every widget that rInfo uses exists, because initUI
		// runs without pausing until the yield.
		AppFacade.getInstance().SendNotification("sFactionProtectWinInfo");
		yield return 0;
	}
	
	private void addDetail(GameObject gameobject) {
		descLabel=UICreate.createLabel(scontainer.content.gameObject,"label",0,0,100,30,20);
		descLabel.depth=1;
		descLabel.name="descLabel";
		// The text comes from the "factionProtectTips" config entry. With ResizeHeight, long text
		// grows the label downward so the container can scroll it.
		descLabel.text=(FactionUtil.config["factionProtectTips"]).ToString();
		descLabel.pivot=UIWidget.Pivot.TopLeft;
		descLabel.lineWidth=387;
		descLabel.overflowMethod=UILabel.Overflow.ResizeHeight;
		descLabel.transform.localPosition=new Vector3(0,0,0);
		descLabel.SetDimensions(387,306);
		descLabel.spacingY=8;
	}
	
	/// <summary>
	/// A button that matches none of the three leaves diffLevel unchanged but still moves the frame
	/// onto it.
	/// </summary>
	private void onChooseClick(GameObject go) {
		
		if(go==normalBtn.gameObject){
			diffLevel=1;
		}
		
		if(go==diffBtn.gameObject){
			diffLevel=2;
		}
		
		if(go==hellBtn.gameObject){
			diffLevel=3;
		}
		
		// Reparenting and zeroing the local position centres the frame on the clicked button.
		selectImage.transform.parent=go.transform;
		selectImage.transform.localPosition=Vector3.zero;
	}
	
	/// <summary>
	/// Any button other than openBtn is handled as the enter button.
	/// </summary>
	private void onBtnClick(GameObject go) {
		
		if(go==openBtn.gameObject){ 
			int level=0;
			// Example: diffLevel 2 sends level 1; any value other than 1 or 2 sends 2.
			if(diffLevel==1){
				level=0;
			}else if(diffLevel==2){
				level=1;
			}else{
				level=2;
			}
			
			AppFacade.getInstance().SendNotification("sOpenFactionProtect",level);
			
			// After the open request, the difficulty buttons' components are switched off so the
			// choice stays fixed.
			diffBtn.enabled=false;
			normalBtn.enabled=false;
			hellBtn.enabled=false;
			
		}else{
			AppFacade.getInstance().SendNotification("sEnterFactionProtect");
			
			//为了在切换地图的时候显示没问题，这里直接关闭面板了
			AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("faction", -1, 2, null));
			AppFacade.getInstance().SendNotification ("menuOpen", new ModuleParam("factionProtect", -1, 2, null));
		}
	}
	
	private void onClickIntroduceHandler(GameObject go) {
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("factionProtectRank", 0, 1, null));
	}
	
	/// <summary>
	/// state 0 shows one text and enables open only for the faction leader; state 1 enables only
	/// enter; any other state disables both.
	/// </summary>
	public void rInfo(Hashtable data) {
		// Unboxing needs both keys present as boxed ints: a missing key throws
		// NullReferenceException, and another type throws InvalidCastException.
		int state=(int)data["state"];
		int mode=(int)data["mode"];
		
		if(state==0){
			stateLabel.text=LanUtil.getValue("104814");
			openBtn.enable=FactionUtil.isLeader();
		
			enterBtn.enable=false;
		}else if(state==1){
			stateLabel.text=LanUtil.getValue("104815");
			openBtn.enable=false;
			enterBtn.enable=true;
		}else{
			stateLabel.text=LanUtil.getValue("104816");
			openBtn.enable=false;
			enterBtn.enable=false;
		}
		
		// Mode 0 selects normal, 1 selects hard, and any other value selects the hardest button,
		// which also sets diffLevel to match.
		if(mode==0){
			onChooseClick(normalBtn.gameObject);
		}else if(mode==1){
			onChooseClick(diffBtn.gameObject);
		}else{
			onChooseClick(hellBtn.gameObject);
		}
	}
	
	/// <summary>
	/// Each inlay button is disposed and nulled before base.destroy, and the mediator is removed so
	/// it no longer forwards notifications to this window.
	/// </summary>
	public override void destroy() {
		if (tipsIcon != null) {
			tipsIcon.dispose ();
			tipsIcon = null;
		}
		
		if(normalBtn!=null){
			normalBtn.dispose();
			normalBtn=null;
		}
		
		if(diffBtn!=null){
			diffBtn.dispose();
			diffBtn=null;
		}
		
		if(hellBtn!=null){
			hellBtn.dispose();
			hellBtn=null;
		}
		LoadManager.getInstance().removeResource (UrlManager.ModelPath ("faction", "uiatlas"));
		AppFacade.getInstance().RemoveMediator ("FactionProtectMediaor");
		base.destroy();
	}
}
