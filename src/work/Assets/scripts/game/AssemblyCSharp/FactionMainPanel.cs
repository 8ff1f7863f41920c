/*
 * Builds and drives the faction main panel. OnStart lays out the faction info labels, the Other
 * Faction, Exit and Edit Intro buttons, a scroll container for the intro text, a hidden text area
 * for editing it, and a five-tab pane. setData fills the labels from a FactionVo and, for the
 * leader only, adds a recruit button guarded by a countdown timer. The public r* methods pass
 * server results to a tab's component, chosen by its fixed tab index. clean clears every tab,
 * returns the widgets to UIPool and stops the timer.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssemblyCSharp
{
	public class FactionMainPanel : BasePanel
	{
		private UILabel nameLabel;
		private UILabel rankLabel;
		private UILabel countLabel;
		private UILabel leaderNameLabel;
		/// <summary>
		/// Editable copy of the intro. It is created inactive and is shown only while a leader or
		/// assistant edits the text.
		/// </summary>
		private TextArea introInput;
		private UILabel introLabel;
		private Button otherFactionBtn;
		private Button exitFactionBtn;
		private Button editIntroBtn;
		private FactionMenu menuPanel;
		private TabbedPane tabbed;
		private Button recruitingBtn;
		/// <summary>
		/// Recruit cooldown taken from FactionVo.leftRecruitTime. OnTimer lowers it by one per
		/// call, and the recruit button stays disabled until it reaches zero.
		/// </summary>
		private int leftRecruitTime;
		/// <summary>
		/// Hosts introLabel, so long intro text can be dragged instead of being clipped.
		/// </summary>
		private ScrollContainer scontainer;
		
		protected override void OnStart ()
		{
			initUI();
		}
		
		/// <summary>
		/// Every widget is built inside a null check, so a second call creates no duplicates.
		/// CalculateNextDepth draws each new widget above the ones made before it.
		/// </summary>
		private void initUI ()
		{
			if (this.nameLabel == null) {
				this.nameLabel = UICreate.createLabel (base.gameObject, "label", 0, 0, 100, 30, 20);
				this.nameLabel.depth = NGUITools.CalculateNextDepth (base.gameObject);
				this.nameLabel.name = "nameLabel";
				this.nameLabel.transform.localPosition = new Vector3 (40f, -100f, 0f);
				this.nameLabel.transform.localScale = new Vector3 (1f, 1f, 1f);
				this.nameLabel.SetDimensions (177, 30);
				this.nameLabel.effectStyle = UILabel.Effect.None;
				this.nameLabel.fontSize = 20;
			}

			if (this.leaderNameLabel == null) {
				this.leaderNameLabel = UICreate.createLabel (base.gameObject, "label", 0, 0, 100, 30, 20);
				this.leaderNameLabel.depth = NGUITools.CalculateNextDepth (base.gameObject);
				this.leaderNameLabel.name = "leaderNameLabel";
				this.leaderNameLabel.transform.localPosition = new Vector3 (40f, -125f, 0f);
				this.leaderNameLabel.transform.localScale = new Vector3 (1f, 1f, 1f);
				this.leaderNameLabel.SetDimensions (177, 30);
				this.leaderNameLabel.effectStyle = UILabel.Effect.None;
				this.leaderNameLabel.fontSize =20;
			}
			
			if (this.countLabel == null) {
				this.countLabel = UICreate.createLabel (base.gameObject, "label", 0, 0, 100, 30, 20);
				this.countLabel.depth = NGUITools.CalculateNextDepth (base.gameObject);
				this.countLabel.name = "countLabel";
				this.countLabel.transform.localPosition = new Vector3 (40f, -150f, 0f);
				this.countLabel.transform.localScale = new Vector3 (1f, 1f, 1f);
				this.countLabel.SetDimensions (177, 30);
				this.countLabel.effectStyle = UILabel.Effect.None;
				this.countLabel.fontSize = 20;
			}

			if (this.rankLabel == null) {
				this.rankLabel = UICreate.createLabel (base.gameObject, "label", 0, 0, 100, 30, 20);
				this.rankLabel.depth = NGUITools.CalculateNextDepth (base.gameObject);
				this.rankLabel.name = "rankLabel";
				this.rankLabel.transform.localPosition = new Vector3 (40f, -175f, 0f);
				this.rankLabel.transform.localScale = new Vector3 (1f, 1f, 1f);
				this.rankLabel.SetDimensions (177, 60);
				this.rankLabel.effectStyle = UILabel.Effect.None;
				this.rankLabel.fontSize = 20;
			}
			
			// Only the container is made here. introLabel is created in AddItem when the container
			// fires onComplete, and setData and the edit methods dereference introLabel, so that
			// callback must run first.
			if (this.introLabel == null) {
				scontainer = UICreate.createScrollContainer(base.gameObject);				
				scontainer.dragable = true;
				scontainer.setLocation(50, -370);
				scontainer.setSize(184,120);
				scontainer.setDepth(FactionWindow.mydepth+3);
				scontainer.onComplete = AddItem;
			}
                  	if(this.introInput == null)
                  	{					
				this.introInput = UICreate.createArea(base.gameObject,34,-375,219,80);
				this.introInput.name="introInput";
				this.introInput.SetoverflowMethod(UILabel.Overflow.ResizeHeight);
				this.introInput.maxChars = FactionUtil.introMax;
				this.introInput.maxBytes = FactionUtil.introMax;
				this.introInput.setDepth(5);
				this.introInput.gameObject.SetActive(false);
                  	}
			if(this.otherFactionBtn == null)
			{
				this.otherFactionBtn = UICreate.createButton(base.gameObject,"button",0,0,125,54,20);
				this.otherFactionBtn.setText(LanUtil.getValue("100632"));
				this.otherFactionBtn.setLocation(82,-284,0);
				this.otherFactionBtn.name="otherFactionBtn";
				this.otherFactionBtn.setSize(100,50);
				this.otherFactionBtn.onClick=this.onOtherFactionBtnClick;
				this.otherFactionBtn.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
				this.otherFactionBtn.effectStyle(UILabel.Effect.None,new Color(255, 255, 255, 255));
			}
			if(this.exitFactionBtn == null)
			{
				this.exitFactionBtn = UICreate.createButton(base.gameObject,"button",0,0,125,54,20);
				this.exitFactionBtn.setText(LanUtil.getValue("100633"));
				this.exitFactionBtn.setLocation(208,-284,0);
				this.exitFactionBtn.name="exitFactionBtn";
				this.exitFactionBtn.setSize(100,50);
				this.exitFactionBtn.onClick=this.onExitFactionBtnClick;
				this.exitFactionBtn.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
				this.exitFactionBtn.effectStyle(UILabel.Effect.None,new Color(255, 255, 255, 255));
			}
			if(this.editIntroBtn == null)
			{
				this.editIntroBtn = UICreate.createButton(base.gameObject,"button",0,0,125,54,22);
				this.editIntroBtn.setText(LanUtil.getValue("100634"));
				this.editIntroBtn.setLocation(143,-488,-1);
				this.editIntroBtn.name="editIntroBtn";
				this.editIntroBtn.setSize(100,50);
				this.editIntroBtn.onClick=this.onEditIntroBtnClick;
				this.editIntroBtn.setColloderZ(-1f);
				this.editIntroBtn.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
				this.editIntroBtn.effectStyle(UILabel.Effect.None,new Color(255, 255, 255, 255));
				this.editIntroBtn.enable=false;
				this.editIntroBtn.spaceX = 0;
			}
			
			// The order of the appendTab calls fixes the indices the r* and clean methods use: 0
			// HallPanel, 1 MemberManagerPanel, 2 FactionLog, 3 FactionWar, 4 FactionAudit.
			if (this.tabbed == null) {
				this.tabbed = UICreate.createTabbedPane (base.gameObject);
				this.tabbed.tabWidth=120;
				this.tabbed.tabNormalWidth=110;	
				this.tabbed.tabOffset=80;
				this.tabbed.tabGap=1;
				this.tabbed.appendTab<HallPanel>();
				this.tabbed.appendTab<MemberManagerPanel>();
				this.tabbed.appendTab<FactionLog>();
				this.tabbed.appendTab<FactionWar>();
				this.tabbed.appendTab<FactionAudit>();
				this.tabbed.selectedIndex=0;
				this.tabbed.setBgVisible(true);
				this.tabbed.setLocation(288,-45);
				this.tabbed.setSize(677,433);
				this.tabbed.setDepth(0);
				this.tabbed.styleName="TabbedPane_Faction";
			}
		}
		
		/// <summary>
		/// Creates the intro label inside the scroll content. The label has a top-left pivot and
		/// covers 185x135, so the collider is centred at (90,-70), roughly half its width and
		/// height down and right, to cover the whole text. The click listener sits on the content
		/// object and sends clicks to OnLabelClick.
		/// </summary>
		private void AddItem(GameObject go)
		{
			introLabel =UICreate.createLabel(scontainer.content.gameObject,"",0,0,185,135,20);
			introLabel.name="introLabel";
			introLabel.depth=2;
			introLabel.overflowMethod=UILabel.Overflow.ResizeHeight;
			introLabel.pivot=UIWidget.Pivot.TopLeft;
			BoxCollider box=introLabel.gameObject.AddComponent<BoxCollider>();
			box.size=new Vector3(185,135,0);
			box.center=new Vector3(90,-70,0);
			scontainer.content.gameObject.AddComponent<UIEventListener>().onClick=OnLabelClick;
			introLabel.transform.localPosition=new Vector3(0,0,0);
			introLabel.effectStyle = UILabel.Effect.None;
			introLabel.fontSize=20;
			introLabel.SetDimensions(185,135);
		}
		
		/// <summary>
		/// Other members can scroll the intro but cannot edit it. Only a leader or assistant gets
		/// the editor.
		/// </summary>
		private void OnLabelClick(GameObject go)
		{
			if(FactionUtil.isLeaderOrAssistant())
			{
				introInput.gameObject.SetActive(true);
				// The text area is activated first, and its contents are filled a tenth of a
				// second later. clean cancels this call if the panel is torn down in between.
				Invoke("InPutData",0.1f);
			}
		}
		
		/// <summary>
		/// Swaps the label for the input: copies the current text, gives the input focus and hides
		/// the label. The role is checked again because it may have changed during the delay.
		/// </summary>
		private void InPutData()
		{
			introInput.Value = introLabel.text;
			introInput.label.SetDimensions(185,100);
			introInput.uiInput.isSelected = true;
			introLabel.enabled = false;
			if(!FactionUtil.isLeaderOrAssistant())
			{
				editIntroBtn.gameObject.SetActive(false);
				editIntroBtn.enable=false;
			}else{
				editIntroBtn.gameObject.SetActive(true);
				editIntroBtn.enable=true;
			}
		}
			
		/// <summary>
		/// The button is disabled before the request goes out. In this class only OnTimer turns it
		/// back on.
		/// </summary>
		private void onRecruitBtnClick(GameObject btn)
		{
			recruitingBtn.enable=false;
			AppFacade.getInstance().SendNotification("sRecruitFaction");
		}
		
		private void onOtherFactionBtnClick(GameObject btn)
		{
			OtherFactionListWindow.getInstance().callShow();
		}
		
		/// <summary>
		/// A leader cannot leave directly and only gets a notice. Other members must confirm
		/// through MyAlert before sExitFaction is sent.
		/// </summary>
		private void onExitFactionBtnClick(GameObject btn)
		{
			if (FactionUtil.isLeader() == true)
			{
				OperateAlert.getInstance().show(LanUtil.getValue("100676"));
			}else{
				MyAlert.getInstance().showWindow(LanUtil.getValue("100630"),HandleConfirmCallback,"");
			}
		}	
		
		private void HandleConfirmCallback()
		{
			AppFacade.getInstance().SendNotification("sExitFaction");
		}
		
		/// <summary>
		/// Trims the text and runs it through the word filter, writing the filtered text back into
		/// the input. It then either submits the text and returns to the label view, or shows an
		/// error.
		/// </summary>
		private void onEditIntroBtnClick(GameObject btn)
		{
			string str = introInput.getText().Trim();
               str = FilterText.GetInstance().GetFilterStr(str);
               introInput.Value = str;
               // The text is rejected when it is empty or still equals the placeholder that
               // setData shows to leaders for an empty intro.
               if (str != LanUtil.getValue("100610") && str.Length > 0)
               {
				AppFacade.getInstance().SendNotification("sEditFactionIntro",str);
				if (introInput)
                    {
                    	introInput.gameObject.SetActive(false);
                    	introLabel.enabled = true;
                    	// The label takes the input's displayed text, so it shows the filtered
                    	// version just sent.
                    	introLabel.text = introInput.label.text;
                    }
			}else{
				OperateAlert.getInstance().show(LanUtil.getValue("100629"));
			}
		}
		
		/// <summary>
		/// Ignores anything that is not a FactionVo. It needs initUI and AddItem to have run,
		/// because it writes to the labels, introInput and the tab panels.
		/// </summary>
		public override void setData(System.Object data)
		{
			FactionVo vo = data as FactionVo;
			if (vo == null) {
				return;
			}
			nameLabel.text=string.Format(LanUtil.getValue("100635"),vo.name);
			leaderNameLabel.text=string.Format(LanUtil.getValue("100636"),vo.leaderName);
			// The member count is shown as count over the cap for the faction level. For example,
			// a count of 12 with a cap of 30 gives "12/30".
			countLabel.text=string.Format(LanUtil.getValue("100637"),vo.count+"/"+FactionUtil.maxMember(vo.lvl));
			rankLabel.text=string.Format(LanUtil.getValue("100638"),vo.rank);
			// An empty intro shows a prompt to leaders and assistants so they know it can be
			// edited, and stays blank for everyone else.
			if (vo.intro == "") {
				if (FactionUtil.isLeaderOrAssistant()) {
					this.introLabel.text = LanUtil.getValue("100610");
				} else {
					this.introLabel.text = "";
				}
			} else {
				this.introLabel.text = vo.intro;
			}
			this.introInput.setText(introLabel.text);
			// Tab 0 is the HallPanel, which is refreshed together with the faction data.
			GameObject panel = tabbed.getPanelByIndex(0) as GameObject;
			HallPanel pPanel = panel.GetComponent<HallPanel>();
			if (pPanel != null) {
				pPanel.setData();
			}
			leftRecruitTime = vo.leftRecruitTime;
			// Leadership is decided by matching the player's nickname to the leader name. The
			// recruit button is created once and reused on later calls.
			if(PlayerData.getInstance().data.nickname==vo.leaderName)
			{
				if(recruitingBtn==null)
				{
					recruitingBtn=UICreate.createButton(base.gameObject,"button",0,0,125,54,22);
					recruitingBtn.setText(LanUtil.getValue("100631"));
					recruitingBtn.setLocation(148,-213,-10);
					recruitingBtn.name="recruitingBtn";
					recruitingBtn.setSize(100,50);
					recruitingBtn.onClick=this.onRecruitBtnClick;
					recruitingBtn.setDepth(NGUITools.CalculateNextDepth(base.gameObject));
					recruitingBtn.effectStyle(UILabel.Effect.None,new Color(0.3764706f,0.1411765f,0f, 1f));
					recruitingBtn.FontSize = 20;
				}
				// A remaining cooldown disables the button and starts OnTimer.
				if(leftRecruitTime>0)
				{
					recruitingBtn.enable=false;
					FrameTimerManager.getTimer("default").add(1, 0, OnTimer);
				}
			}else if (recruitingBtn != null) {
                  	recruitingBtn.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Runs once per timer tick. The timer is only registered when the count is above zero, so
		/// the count reaches exactly zero. For example, starting at 3, the third call re-enables
		/// the button and unregisters itself.
		/// </summary>
		private void OnTimer()
		{
			if (--leftRecruitTime == 0)
			{
				recruitingBtn.enable = true;
				FrameTimerManager.getTimer("default").remove(OnTimer);
			}
		}
		
		public void rMemberList(Hashtable ht)
		{
			GameObject panel = tabbed.getPanelByIndex(1) as GameObject;
			MemberManagerPanel pPanel = panel.GetComponent<MemberManagerPanel>();
			if (pPanel != null) {
				pPanel.setData(ht);
			}
		}
		
		/// <summary>
		/// The menu is built on first use, and only for a leader or assistant. Anyone else gets
		/// nothing, because the second null check returns.
		/// </summary>
		public void showMenu(MemberItemVO vo)
		{
			if(menuPanel==null&&FactionUtil.isLeaderOrAssistant())
			{
				var go=new GameObject();
				menuPanel=go.AddComponent<FactionMenu>();
				go.transform.parent = base.gameObject.transform;
				menuPanel.setLocation(555,-160,-10);
				menuPanel.name="FactionMenu";
				menuPanel.transform.localScale = new Vector3(1, 1, 1);
				menuPanel.setDepth(FactionUtil.dragListDepth+5);
			}
			if(menuPanel==null)
			{
				return;
			}
			menuPanel.gameObject.SetActive(true);
			menuPanel.setData(vo);
		}
		
		/// <summary>
		/// Also restores the full 433 height that rFactionAudit reduces.
		/// </summary>
		public void hideMenu()
		{
			if (menuPanel != null) {
				menuPanel.gameObject.SetActive(false);
			}
			this.tabbed.setSize(677,433);
		}
		
		public void rLog(Hashtable vo)
		{
			GameObject panel = tabbed.getPanelByIndex(2) as GameObject;
			FactionLog pPanel = panel.GetComponent<FactionLog>();
			if (pPanel != null) {
				pPanel.setData(vo);
			}
		}
		
		/// <summary>
		/// The audit tab shrinks the pane to 373, 60 less than normal. hideMenu sets it back.
		/// </summary>
		public void rFactionAudit(Hashtable result){
			GameObject panel = tabbed.getPanelByIndex(4) as GameObject;
			this.tabbed.setSize(677,373);
			FactionAudit pPanel = panel.GetComponent<FactionAudit>();
			if (pPanel != null) {
				pPanel.setData(result);
			}
		}
		
		public void rFactionOperationAudit(int type)
		{
			GameObject panel = tabbed.getPanelByIndex(4) as GameObject;
			FactionAudit pPanel = panel.GetComponent<FactionAudit>();
			if (pPanel != null) {
				pPanel.rFactionOperationAudit(type);
			}
		}
		
		public void rGetFactionFightingState(int state)
		{
			GameObject panel = tabbed.getPanelByIndex(3) as GameObject;
			FactionWar pPanel = panel.GetComponent<FactionWar>();
		}
		
		public void rSalary(int hasSalary)
		{
			GameObject panel = tabbed.getPanelByIndex(0) as GameObject;
			HallPanel pPanel = panel.GetComponent<HallPanel>();
			if (pPanel != null) {
				pPanel.rSalary(hasSalary);
			}
		}
		
		public void refreshFactionAuditPermission()
		{
			GameObject panel = tabbed.getPanelByIndex(4) as GameObject;
			FactionAudit pPanel = panel.GetComponent<FactionAudit>();
			if (pPanel != null) {
				pPanel.refreshFactionAuditPermission();
			}
		}
		
		/// <summary>
		/// Clears each tab's panel first, then returns this panel's own labels and buttons to
		/// UIPool. The timer is removed last, so OnTimer stops running once the recruit button has
		/// gone back to the pool.
		/// </summary>
		public void clean()
		{
			GameObject panel = tabbed.getPanelByIndex(0) as GameObject;
			if(panel!=null)
			{
				HallPanel pPanel = panel.GetComponent<HallPanel>();
				if (pPanel != null) {
					pPanel.clean();
				}
			}
			CancelInvoke("InPutData");
			panel = tabbed.getPanelByIndex(1) as GameObject;
			if(panel!=null)
			{
				MemberManagerPanel pPanel = panel.GetComponent<MemberManagerPanel>();
				if (pPanel != null) {
					pPanel.clean();
				}
			}
			
			panel = tabbed.getPanelByIndex(2) as GameObject;
			if(panel!=null)
			{
				FactionLog pPanel = panel.GetComponent<FactionLog>();
				if (pPanel != null) {
					pPanel.clean();
				}
			}
			
			panel = tabbed.getPanelByIndex(3) as GameObject;
			if(panel!=null)
			{
				FactionWar pPanel = panel.GetComponent<FactionWar>();
				if (pPanel != null) {
					pPanel.clean();
				}
			}
			
			panel = tabbed.getPanelByIndex(4) as GameObject;
			if(panel!=null)
			{
				FactionAudit pPanel = panel.GetComponent<FactionAudit>();
				if (pPanel != null) {
					pPanel.clean();
				}
			}
			UIPool.retrunUILabel(nameLabel);
			UIPool.retrunUILabel(rankLabel);
			UIPool.retrunUILabel(countLabel);
			UIPool.retrunUILabel(leaderNameLabel);
			UIPool.retrunUILabel(introLabel);
			UIPool.retrunButton(otherFactionBtn);
			UIPool.retrunButton(exitFactionBtn);
			UIPool.retrunButton(recruitingBtn);
			UIPool.retrunButton(editIntroBtn);
			FrameTimerManager.getTimer("default").remove(OnTimer);
		}
	}
}
