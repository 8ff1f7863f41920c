/*
 * Faction audit page with column headers, a paged DragList of AuditListItem rows, and buttons to
 * accept all, reject all or open the auto-accept settings. The first init builds the widgets
 * through initUI, then each init requests page 1 with sFactionAudit. Replies arrive in setData,
 * which stores pageNow and totalPages and refreshes the list. The list's next-page and
 * previous-page callbacks move currentPage within 1 to totalPages and request that page. After an
 * accept or reject, rFactionOperationAudit asks for the current page again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

	public class FactionAudit:FactionBasePanel
	{
		public DragList dragList;
		private Button oneBtn;
		private Button ignoreBtn;
		
		private Button autoAcceptBtn;
		
		private UISprite bg;
		private UILabel nameLabel;
		private UILabel levelLabel;
		private UILabel fightLabel;
		private UILabel stateLabel;
		private UILabel operateLabel;
		
		private UILabel autoLabel;
		
		private UISprite line;
		private UISprite titleBg;
		
		public FactionAudit()
			: base()
		{
		}
		
		protected override void createChildren()
		{
			// Only base widgets are made here; initUI, called from init, builds the rest.
			base.createChildren();
			
		}
		private void initUI()
		{
			// isInitOver makes initUI run once, so later init calls reuse the widgets.
			if(isInitOver==true){
				return;
			}
			isInitOver = true;
			titleBg= UICreate.createUISprite(gameObject, "titleBg6",327,-31f,null,null);
			titleBg.SetDimensions(670,36);
			titleBg.depth = NGUITools.CalculateNextDepth(gameObject)+1;
			
			if (dragList == null) {
				dragList = new DragList (gameObject, new Vector4 (212, -130, 668, 300), DragList.Horizontal, "dragList");
				dragList.setCell<AuditListItem>(50,550, 1, 1, 215);
				dragList.setLocation(114,-79,-1);
				dragList.setBarLocation(638, -188, -2);
				dragList.depth=FactionUtil.dragListDepth+3;
				// Both flags are turned on so the next-page and previous-page callbacks can fire.
				dragList.isNeedToLoadNextData = true;
				dragList.isNeedToLoadLastData = true;
				dragList.autoRefreshNextPageCallBack = nextPageCallBack;
				dragList.autoRefreshLastPageCallBack = lastPageCallBack; 
				dragList.setAutoRefreshPos(170,-183);
			}
			
			if (oneBtn == null) {
				oneBtn=UICreate.createButton(this.gameObject,"button",0,0,125,54,22);
				oneBtn.setText(LanUtil.getValue(100650));
				oneBtn.setLocation(96,-415,0);
				oneBtn.name="oneBtn";
				oneBtn.setSize(120,50);
				oneBtn.onClick=onOneBtnClick;
				oneBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
				oneBtn.effectStyle(global::UILabel.Effect.None,new Color(0.3764706f,0.14117648f,0,1));
			}
			
			if (ignoreBtn == null) {
				ignoreBtn=UICreate.createButton(this.gameObject,"button",0,0,125,54,22);
				ignoreBtn.setText(LanUtil.getValue(100651));
				ignoreBtn.setLocation(265,-415,0);
				ignoreBtn.name="ignoreBtn";
				ignoreBtn.setSize(120,50);
				ignoreBtn.onClick=ignoreBtnClick;
				ignoreBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
				ignoreBtn.effectStyle(global::UILabel.Effect.None,new Color(0.3764706f,0.14117648f,0,1));
			}
			
			if (autoAcceptBtn == null) {
				autoAcceptBtn=UICreate.createButton(this.gameObject,"button",0,0,125,54,22);
				autoAcceptBtn.setText(LanUtil.getValue(100677));
				autoAcceptBtn.setLocation(434,-415,0);
				autoAcceptBtn.name="autoAcceptBtn";
				autoAcceptBtn.setSize(120,50);
				autoAcceptBtn.onClick=acceptBtnClick;
				autoAcceptBtn.setDepth(NGUITools.CalculateNextDepth(gameObject));
				autoAcceptBtn.effectStyle(global::UILabel.Effect.None,new Color(0.3764706f,0.14117648f,0,1));
			}
			
			
			
			if (nameLabel == null) {
				nameLabel = UICreate.createLabel(this.gameObject, "label", 0, 0, 100,30);
				nameLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				nameLabel.name = "nameLabel";
				nameLabel.transform.localPosition = new Vector3(70f,-31f,0f);
				nameLabel.text=	LanUtil.getValue(100714);
				nameLabel.effectColor=new Color32(147,45,205,255);
				nameLabel.effectStyle = UILabel.Effect.Outline;
				LanUtil.ChangeToLabel(nameLabel,gameObject);
				
			}
			
			if (levelLabel == null) {
				levelLabel = UICreate.createLabel(this.gameObject, "label", 0,0,100, 30);
				levelLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				levelLabel.name = "levelLabel";
				levelLabel.transform.localPosition = new Vector3(203f,-31f,0f);
				
				levelLabel.text=LanUtil.getValue(100719);
				levelLabel.effectColor=new Color32(147,45,205,255);
				levelLabel.effectStyle=UILabel.Effect.Outline;
			}
			
			if (fightLabel == null) {
				fightLabel = UICreate.createLabel(this.gameObject, "label", 0,0, 100, 30);
				fightLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				fightLabel.name = "fightLabel";
				fightLabel.transform.localPosition = new Vector3(316f,-31f,0f);
				fightLabel.text=LanUtil.getValue(100721);
				fightLabel.effectColor=new Color32(147,45,205,255);
				fightLabel.effectStyle=UILabel.Effect.Outline;
			}
			
			if (stateLabel == null) {
				stateLabel = UICreate.createLabel(this.gameObject, "label", 0,0, 100, 30);
				stateLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				stateLabel.name = "stateLabel";
				stateLabel.transform.localPosition = new Vector3(455f,-31f,0f);
				stateLabel.text=LanUtil.getValue(100722);
				stateLabel.effectColor=new Color32(147,45,205,255);
				stateLabel.effectStyle=UILabel.Effect.Outline;
				
			}
			
			if (operateLabel == null) {
				operateLabel = UICreate.createLabel(this.gameObject, "label", 0,0, 100, 30);
				operateLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				operateLabel.name = "operateLabel";
				operateLabel.transform.localPosition = new Vector3(584f,-31f,0f);
				
				operateLabel.text=LanUtil.getValue(100723);
				operateLabel.effectColor=new Color32(147,45,205,255);
				operateLabel.effectStyle=UILabel.Effect.Outline;
			}
			if (autoLabel == null) {
				autoLabel = UICreate.createLabel(this.gameObject, "label", 0,0, 100, 30);
				autoLabel.depth = NGUITools.CalculateNextDepth(gameObject);
				autoLabel.name = "autoLabel";
				autoLabel.overflowMethod=UILabel.Overflow.ShrinkContent;
				autoLabel.alignment  = NGUIText.Alignment.Left;
				autoLabel.text="";
				
				autoLabel.SetDimensions(80,60);
				autoLabel.transform.localPosition=new Vector3(550,-418f,0f);
				
				autoLabel.color=new Color32(57,0,30,255);
			autoLabel.effectStyle=UILabel.Effect.None;
			}
			refreshFactionAuditPermission();
		}
		
		/// <summary>
		/// currentPage stays 0 until init sets it to 1. totalPages is 1 until setData stores the
		/// server value.
		/// </summary>
		private int currentPage=0;
		private int totalPages=1;
		private void nextPageCallBack(){	
			// At the last page, an alert is shown and nothing is sent. For example, with
			// totalPages 3, page 2 moves to 3 and requests it, and the next call at 3 only shows
			// the alert.
			if (currentPage >= totalPages) {
				OperateAlert.getInstance().show(LanUtil.getValue(104842));
				return;
			}
			currentPage++;
			if (currentPage >= totalPages){
				currentPage=totalPages;
			}
			AppFacade.getInstance().SendNotification("sFactionAudit",currentPage);
		}
		
		private void lastPageCallBack(){	
			
			// At page 1 or below, an alert is shown and nothing is sent. From page 3, page 2 is
			// requested.
			if (currentPage <= 1) {
				OperateAlert.getInstance().show(LanUtil.getValue(104827));
				return;
			}
			currentPage--;
			if (currentPage <=1 ){
				currentPage=1;
			}
			AppFacade.getInstance().SendNotification("sFactionAudit",currentPage);
		}
		
		public void refreshFactionAuditPermission(){
			// oneBtn is checked as a proxy for all four widgets, which initUI creates together;
			// before initUI this does nothing.
			if(oneBtn!=null){
				oneBtn.gameObject.SetActive (FactionUtil.isLeaderOrAssistant ());
				ignoreBtn.gameObject.SetActive (FactionUtil.isLeaderOrAssistant ());
				autoAcceptBtn.gameObject.SetActive (FactionUtil.isLeaderOrAssistant ());
				autoLabel.gameObject.SetActive (FactionUtil.isLeaderOrAssistant());
			}
		}
		
		
		
		private void onOneBtnClick(GameObject go)
		{
			
			// Gathers the id of every item the list holds. Each item must be an AuditItemVO, and
			// an empty list sends nothing.
			List<object>	aryDataList=dragList.list.items;
			
			List<long> l = new List<long>();
			object _item;
			int len=aryDataList.Count;
			int i=0;
			for(;i<len;i++)
			{
				_item=aryDataList[i];
				l.Add((_item as AuditItemVO).id);
			}
			
			if(l.Count>0)
			{
				AppFacade.getInstance().SendNotification("sAcceptFactionAudit",l);
			}
		}
		
		
		private void acceptBtnClick(GameObject go)
		{
			// Assistants can see this button, but only the leader opens the window; everyone else
			// gets alert 100688.
			if (FactionUtil.isLeader()) {
				AppFacade.getInstance ().SendNotification ("menuOpen", new ModuleParam ("FactionAutoAcceptWindow", 0, 0));
			} else {
				OperateAlert.getInstance ().show (LanUtil.getValue ("100688"));
			}
		}
		
		private void ignoreBtnClick(GameObject go)
		{
			
			// Same id collection as onOneBtnClick, but the ids go to sRejectFactionAudit.
			List<object>	aryDataList=dragList.list.items;
			
			List<long> l = new List<long>();
			object _item;
			int len=aryDataList.Count;
			int i=0;
			for(;i<len;i++)
			{
				_item=aryDataList[i];
				l.Add((_item as AuditItemVO).id);
			}
			
			if(l.Count>0)
			{
				AppFacade.getInstance().SendNotification("sRejectFactionAudit",l);
			}
		}
		
		
		public  void setData(Hashtable result){
			// The auto-accept text is updated even when result is null.
			if (FactionUtil.isAutoAccept) {
				autoLabel.text=LanUtil.getValue (100678);
			} else {
				autoLabel.text=LanUtil.getValue (100679);
			}
			if(dragList!=null && result!=null){
				
				// result must contain boxed ints under pageNow and totalPages, because unboxing
				// any other type with (int) throws, and a list of AuditItemVO under "list".
				currentPage=(int)result["pageNow"];
				totalPages=(int)result["totalPages"];
				dragList.setListData(result["list"] as List<object>);
				dragList.refresh();
			}
		}
		
		
		public void rFactionOperationAudit(int type){
			
			// Requests the current page again so the list matches the server after the operation.
			AppFacade.getInstance().SendNotification("sFactionAudit",currentPage);
			
			if(type==2){
				// For type 2, the list is also cleared at once, before the reply comes back.
				dragList.setListData(new List<object>());
			}
		}
		
		public override void init()
		{
			// initUI runs before currentPage is set and the first page is requested, so dragList
			// exists when setData gets the reply.
			initUI();
			currentPage=1;
			AppFacade.getInstance().SendNotification("sFactionAudit",currentPage);
			// initUI checks permission only the first time, so later opens rely on this call.
			refreshFactionAuditPermission();
			AppFacade.getInstance().SendNotification("rHideFactionMenu");

		}
		
		public override  void dispose()
		{
			
		}
		
		public bool isCreated()
		{
			
			return true;
		}
		
		public override string getTitle()
		{
			return LanUtil.getValue("100628");
		}
		
		public override string getEnglishTitle()
		{
			return "FactionAudit";
		}
		
		public override void clean()
		{
			if(dragList!=null){
				// The list is disposed and nulled; the buttons, labels and sprites are returned to
				// UIPool.
				dragList.dispose();				
				dragList=null;
			}
			
			UIPool.retrunButton (oneBtn);
			UIPool.retrunButton (ignoreBtn);
			UIPool.retrunButton (autoAcceptBtn);
			
			UIPool.retrunUILabel (nameLabel);
			UIPool.retrunUILabel (levelLabel);
			UIPool.retrunUILabel (fightLabel);
			UIPool.retrunUILabel (stateLabel);
			UIPool.retrunUILabel (operateLabel);
			UIPool.retrunUILabel (autoLabel);
			
			UIPool.retrunUISprite (line);
			UIPool.retrunUISprite (bg);
		}
	}
