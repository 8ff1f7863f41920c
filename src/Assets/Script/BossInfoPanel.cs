/*
 * Builds a collapsible side panel for boss floors 3 and 4. It borrows the existing task,
 * nearby-player and team panels by reparenting them under its own content node, adds four tab
 * buttons in a scroll container, and fills a horizontal drag list with boss entries read from
 * InfoVO.Instance.SpecialList at index floor+1. Start runs InitUI, publishes the static instance
 * and registers OnSecondTimer with the default frame timer. The tab buttons only exist after
 * InitBtn runs as the scroll container's onComplete callback, so BtnCallback and ShowTips depend
 * on it. updateBossInfo rebuilds the list when Judge reports a change, and Clean disposes the list
 * and exit button and removes the timer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AssemblyCSharp;

public class BossInfoPanel : MonoBehaviour
	{									
    	/// <summary>
    	/// Read at the end of InitBtn and passed to ShowTips, so it sets whether the badge on the
    	/// task tab appears when the tabs are first built.
    	/// </summary>
    	public static bool isTip;
		
		private bool isInit=false;
		/// <summary>
		/// Assigned in Start only after InitUI has finished, and set back to null in OnDestroy.
		/// </summary>
		public static BossInfoPanel instance;
    	private NpcHeadPanel headPanel;
    	private UISprite bossBg;
    	private UISprite openCloseBtn;
    	private UISprite bossBtn;
    	private UILabel bossLabel;
    	private UISprite teamBtn;
    	private UILabel teamLabel;
		private UISprite taskBtn;
    	private UILabel taskLabel;
    	private UISprite peopleBtn;
    	private UILabel peopleLabel;
		private UISprite exitSprite;
		private UILabel exitLabel;
		private UISprite tipsSprite;
		public TaskPanel taskPanel;
		public GameObject teamPanel;
		public NearUserPanel peoplePanel;
		/// <summary>
		/// The saved parent and local position of each borrowed panel are written by GetTask,
		/// GetPeople and GetTeam with true and read back with false. A restore call must follow a
		/// call with true, or these fields still hold their defaults.
		/// </summary>
		private Transform teamTransfer;
		private Vector3 teamPosttion;
		private Transform taskTransform;
		private Vector3 taskPosition;
		private Transform peopleTransform;
		private Vector3 peoplePosition;
		
		/// <summary>
		/// Starts true so the first updateBossInfo call, made while the cache is empty, always
		/// rebuilds the list; after that it holds the result of Judge.
		/// </summary>
		private bool isRefresh=true;
    	/// <summary>
    	/// Holds the list reference last read from SpecialList; updateBossInfo assigns the
    	/// reference itself, not a copy of the entries.
    	/// </summary>
    	private List<ProtoBossVO> cacheList=new List<ProtoBossVO>();
    	private GameObject content;
    	private ScrollContainer btnContainer;
    	/// <summary>
    	/// The tab container's scroll position saved when the panel collapses; Finish springs the
    	/// container back to it after the expand tween.
    	/// </summary>
    	private Vector3 containerPos=new Vector3(0,0,0);
    	private List<ProtoBossVO> updateList;
    	private DragList dragList;
    	private List<object> objList;
    	private List<TaskBossVO> taskBossList;
    	private bool isCreate=false;
    	/// <summary>
    	/// Parity counter for RefreshBtn; the loop variables named i inside other methods shadow
    	/// this field.
    	/// </summary>
    	private int i=0;
    	
    	void Start()
		{
			InitUI();
			instance=this;
			// The flag keeps this component from registering OnSecondTimer more than once; Clean
			// is what removes it.
			if(!isCreate){
				isCreate=true;
				FrameTimerManager.getTimer("default").add(1,0,OnSecondTimer);	
			}
		}
		/// <summary>
		/// For each cell, reads its time, decrements a local copy and hands it to SetTimeLabel; the
		/// cell's field is not written here, so whether the countdown moves on depends on
		/// SetTimeLabel.
		/// </summary>
		private void OnSecondTimer(){//倒计时
			if(dragList==null)return;
			for(int i=0;i<dragList.getTileList.cellList.Count;i++){
					TaskItem item=dragList.getTileList.cellList[i] as TaskItem;
					int time=item.time;
					time--;
					item.SetTimeLabel(time);
					
			}

		}
        void InitUI()
        {
			taskBossList=new List<TaskBossVO>();
			objList=new List<object>();
			// The floor comes from PlayerPrefs and is then overridden by scene: scenes 40103 and
			// 40113 force floor 3 and scene 40104 forces floor 4.
			InfoVO.now_floor=PlayerPrefs.GetInt("floor");
			
			if(PlayerData.getInstance().data.sceneId==40103||PlayerData.getInstance().data.sceneId==40113){
				InfoVO.now_floor=3;
				//退出
				exitSprite=UICreate.createUISprite(MainPanel.topRight,"btn_exit",-44,-164,(GameObject go)=>ClickExitBtn(go));
				exitSprite.depth=7;
				exitLabel=UICreate.createLabel(exitSprite.gameObject,"退出",0,0,100,30,20);     
				exitLabel.depth=exitSprite.depth+1;
				exitLabel.pivot=UIWidget.Pivot.Center;
				exitLabel.transform.localPosition=Vector3.zero;
				exitLabel.effectStyle=UILabel.Effect.Outline;		
				exitLabel.effectColor=new Color32(110,22,24,255);
				exitLabel.color=new Color32(245,211,211,255);
			}
			if(PlayerData.getInstance().data.sceneId==40104){
				InfoVO.now_floor=4;

			}
			// content is the node that slides in and out; the borrowed panels, the background, the
			// tab container and the drag list all hang under it.
			content=UICreate.createGameObject(gameObject,0,0,0);
			content.name="content";
			taskPanel=TaskPanel.instance;
			peoplePanel=NearUserPanel.instance;
			teamPanel=TeamPanel.content;
			// These three calls reparent into content.transform, so they must come after content
			// is created. They run on every floor, but on floors other than 3 or 4 only the task
			// panel is hidden afterwards.
			GetTask(true);
			GetPeople(true);
			GetTeam(true);
			if(InfoVO.now_floor==3||InfoVO.now_floor==4){
	        	bossBg=UICreate.createUISprite(content,"task_bg",-5,0,null);
				bossBg.gameObject.transform.localPosition=new Vector3(39,-25);
	        	bossBg.depth=-10;
	        	bossBg.SetDimensions(276,224);
				btnContainer = UICreate.createScrollContainer(content);
				btnContainer.setSize(228,100);
				btnContainer.setLocation(20,103);
				btnContainer.dragable=true;
				btnContainer.setDepth(0);
				// Tab buttons are not built here; InitBtn runs when the scroll container signals
				// completion.
				btnContainer.onComplete=InitBtn;
	        	openCloseBtn=UICreate.createUISprite(this.gameObject,"arrow2_1",-310,85,null);
	        	openCloseBtn.SetDimensions(36,36);
	        	openCloseBtn.depth=3;
	        	openCloseBtn.type=UIBasicSprite.Type.Sliced;
	        	BoxCollider c=openCloseBtn.gameObject.AddComponent<BoxCollider>();
			    c.size=new Vector3(openCloseBtn.width,openCloseBtn.height,1);
				
	        	// This test runs before content is moved to x = -473 below, so on a freshly
	        	// created content node it picks arrow2_1.
	        	if(content.transform.localPosition.x==-473){
					openCloseBtn.spriteName="arrow2_0";
				}else{
					
	        		openCloseBtn.spriteName="arrow2_1";	
				}
			
				content.gameObject.transform.localPosition=new Vector3(-473,-18);
				// Exact float comparison: x == -746 means collapsed, so the click tweens back to
				// -473 and calls Finish when done. Any other x, including a position partway
				// through a tween, counts as expanded and collapses to -746 after saving the
				// container's scroll position.
				openCloseBtn.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go){
					if(content.transform.localPosition.x==-746){
						
	        			TweenPosition tp=TweenPosition.Begin(content, 0.1f,new Vector3(-473,-18));tp.method=UITweener.Method.EaseIn;
						EventDelegate.Add(tp.onFinished,Finish);
						openCloseBtn.spriteName="arrow2_1";
						openCloseBtn.transform.localPosition=new Vector3(-320,85);
	        		}else{
	        			
						
						openCloseBtn.spriteName="arrow2_0";	
	        			TweenPosition tp=TweenPosition.Begin(content, 0.1f,new Vector3(-746,-18)); tp.method=UITweener.Method.EaseIn;
	        			openCloseBtn.transform.localPosition=new Vector3(-538,85);
						containerPos=btnContainer.content.gameObject.transform.localPosition;
	        		}
					
				};

				dragList = new DragList(content,new Vector4(0,-80,291,190),DragList.Horizontal,"dragList");
		        dragList.setCell<TaskItem>(31,74,1,1,83,0);
		        dragList.setLocation(51,56,-1);
		        dragList.setBarLocation(179,-259,-1);
		        dragList.setBarVisible(false);
		        dragList.isNeedToLoadNextData = false;
		        dragList.depth=2;
		        dragList.isHorizontalPage=false;
	        	//创建任务boss数据
				updateList=InfoVO.Instance.SpecialList[InfoVO.now_floor+1];
				for(int i=0;i<updateList.Count;i++){
					
					ProtoBossVO protoVO=updateList[i];
					taskBossList.Add(new TaskBossVO(protoVO.BossName,
													protoVO.born_time,
													new Vector2(protoVO.vec2pos.pixel_x,protoVO.vec2pos.pixel_y),
													protoVO.scene_id,
													protoVO.BossLevel));
				}
				for(int i=0;i<taskBossList.Count;i++){
					objList.Add(taskBossList[i]);
					
	        	}
	        	
	            dragList.setListData(objList);
	        	dragList.refresh();
				// Dragging is enabled only above six entries; seven entries drag, six stay fixed.
				if(taskBossList.Count>6){
					dragList.dragable(true);
				}else{
					dragList.dragable(false);
				}
			}else{
				taskPanel.gameObject.SetActive(false);
			}
		}			 
			 
        public void Finish(){
        	SpringPanel.Begin(btnContainer.content.gameObject,containerPos,100);
        }
        
        /// <summary>
        /// Alternates the tab positions by one pixel per call. The first call makes i = 1 (odd) and
        /// uses boss -76, people 0, task 76, team 152; the second call shifts each one right by 1.
        /// These differ from the positions set in InitBtn.
        /// </summary>
        public void RefreshBtn(){
			i++;  
        	if(i%2==0){
				peopleBtn.gameObject.transform.localPosition=new Vector3(1,0,0);
        		bossBtn.gameObject.transform.localPosition=new Vector3(-75,0,0);
				teamBtn.gameObject.transform.localPosition=new Vector3(153,0,0);
        		taskBtn.gameObject.transform.localPosition=new Vector3(77,0,0);
			}else{
				peopleBtn.gameObject.transform.localPosition=new Vector3(0,0,0);
        		bossBtn.gameObject.transform.localPosition=new Vector3(-76,0,0);
				teamBtn.gameObject.transform.localPosition=new Vector3(152,0,0);
        		taskBtn.gameObject.transform.localPosition=new Vector3(76,0,0);
			}        
        }
        /// <summary>
        /// Each tab gets a collider sized to its sprite, a click handler, a centred label and a
        /// UIDragPanelContents link, so drags that start on a button still scroll the container.
        /// The container's own collider is disabled so the buttons receive clicks.
        /// </summary>
        public void InitBtn(GameObject btn){
        	btnContainer.content.GetComponent<UIPanel>().baseClipRegion=new Vector4(0,0,247,100);
        	// A zero Y scale on the draggable panel limits scrolling to the horizontal axis.
        	btnContainer.dragPanel.scale=new Vector3(1,0,0);
        	btnContainer.content.GetComponent<BoxCollider>().enabled=false;
        	UIDraggablePanel dragPanel=btnContainer.content.GetComponent<UIDraggablePanel>();
        	bossBtn=UICreate.createUISprite(btnContainer.content.gameObject,"task_btn_on",-76,0,null);
        	bossBtn.SetDimensions(80,38);
        	bossBtn.depth=5;
			bossBtn.type=UIBasicSprite.Type.Sliced;
			BoxCollider c=bossBtn.gameObject.AddComponent<BoxCollider>();
			c.size=new Vector3(bossBtn.width,bossBtn.height,1);
        	bossBtn.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go){
        		BtnCallback(BtnType.BossBtn);
        	};
        	bossLabel=UICreate.createLabel(bossBtn.gameObject,"BOSS",0,0,100,30,20);     
        	bossLabel.depth=bossBtn.depth+1;
			bossLabel.pivot=UIWidget.Pivot.Center;
        	bossLabel.effectStyle=UILabel.Effect.Outline ;
        	bossLabel.effectDistance=new Vector2(2,2);
        	bossLabel.transform.localPosition=Vector3.zero;
        	bossLabel.fontSize=21;
			bossLabel.color=FontConfig.gray;
			bossLabel.effectColor=FontConfig.purple1;
        	bossBtn.gameObject.AddComponent<UIDragPanelContents>().draggablePanel=dragPanel;
			taskBtn=UICreate.createUISprite(btnContainer.content.gameObject,"task_btn_on",84,0,null);
        	taskBtn.SetDimensions(80,38);
        	taskBtn.depth=5;
        	taskBtn.type=UIBasicSprite.Type.Sliced;
        	c=taskBtn.gameObject.AddComponent<BoxCollider>();
			c.size=new Vector3(taskBtn.width,taskBtn.height,1);
        	taskBtn.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go){
				
        		BtnCallback(BtnType.TaskBtn);
        		
        	};
        	taskLabel=UICreate.createLabel(taskBtn.gameObject,LanUtil.getValue(111301),0,0,100,30,20);     
        	taskLabel.depth=taskBtn.depth+1;
			taskLabel.pivot=UIWidget.Pivot.Center;
			taskLabel.effectStyle=UILabel.Effect.Outline  ;
        	taskLabel.effectDistance=new Vector2(2,2);
        	taskLabel.transform.localPosition=Vector3.zero;
        	taskLabel.fontSize=21;
			taskLabel.color=FontConfig.gray;
			taskLabel.effectColor=FontConfig.purple1;
        	taskPanel.gameObject.SetActive(false);
        	
        	taskBtn.gameObject.AddComponent<UIDragPanelContents>().draggablePanel=dragPanel;
        	peopleBtn=UICreate.createUISprite(btnContainer.content.gameObject,"task_btn_on",4,0,null);
        	peopleBtn.SetDimensions(80,38);
        	peopleBtn.depth=5;
        	peopleBtn.type=UIBasicSprite.Type.Sliced;
        	c=peopleBtn.gameObject.AddComponent<BoxCollider>();
			c.size=new Vector3(peopleBtn.width,peopleBtn.height,1);
        	peopleBtn.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go){				
        		BtnCallback(BtnType.PeopleBtn);
        	};
        	peopleLabel=UICreate.createLabel(peopleBtn.gameObject,LanUtil.getValue(111303),0,0,100,30,20);     
        	peopleLabel.depth=peopleBtn.depth+1;
			peopleLabel.pivot=UIWidget.Pivot.Center;
			peopleLabel.effectStyle=UILabel.Effect.Outline ;
        	peopleLabel.effectDistance=new Vector2(2,2);
        	peopleLabel.transform.localPosition=Vector3.zero;
        	peopleLabel.fontSize=21;
			peopleLabel.color=FontConfig.gray;
			peopleLabel.effectColor=FontConfig.purple1;
        	peoplePanel.gameObject.SetActive(false);
        	peopleBtn.gameObject.AddComponent<UIDragPanelContents>().draggablePanel=dragPanel;
			// Created at x 0 and moved to 164 on the next line, giving the order boss -76, people
			// 4, task 84, team 164.
			teamBtn=UICreate.createUISprite(btnContainer.content.gameObject,"task_btn_on",0,0,null);
        	teamBtn.SetDimensions(80,38);
			teamBtn.transform.localPosition=new Vector3(164,0,0);
        	teamBtn.depth=5;
        	teamBtn.type=UIBasicSprite.Type.Sliced;
        	c=teamBtn.gameObject.AddComponent<BoxCollider>();
			c.size=new Vector3(teamBtn.width,teamBtn.height,1);
        	teamBtn.gameObject.AddComponent<UIEventListener>().onClick=delegate(GameObject go){				
        		BtnCallback(BtnType.TeamBtn);
        	};						
        	teamLabel=UICreate.createLabel(teamBtn.gameObject,LanUtil.getValue(111302),0,0,100,30,20);     
        	teamLabel.depth=teamBtn.depth+1;
			teamLabel.pivot=UIWidget.Pivot.Center;
			teamLabel.effectStyle=UILabel.Effect.Outline ;

        	teamLabel.effectDistance=new Vector2(2,2);
        	teamLabel.transform.localPosition=Vector3.zero;
        	teamLabel.fontSize=21;
			teamLabel.color=FontConfig.gray;
			teamLabel.effectColor=FontConfig.purple1;
        	teamPanel.gameObject.SetActive(false);
			teamBtn.gameObject.AddComponent<UIDragPanelContents>().draggablePanel=dragPanel;
			
			
			// Selecting the Boss tab last overrides the SetActive(false) calls above and sets the
			// initial highlighted state; the tip badge needs taskBtn, so it comes after.
			BtnCallback(BtnType.BossBtn);
			ShowTips(isTip);
		}
        
        /// <summary>
        /// Exactly one view is active per call: each panel and tab is switched on or highlighted
        /// only when it matches type, and the others get the off sprite, gray text and no outline.
        /// </summary>
        private void BtnCallback(BtnType type){
        	bossBg.gameObject.SetActive( type==BtnType.BossBtn);
			
			dragList.myDragScrollList.gameObject.SetActive(type==BtnType.BossBtn);
			teamPanel.SetActive(type==BtnType.TeamBtn);
			taskPanel.gameObject.SetActive(type==BtnType.TaskBtn);
			peoplePanel.gameObject.SetActive(type==BtnType.PeopleBtn);
        	bossBtn.spriteName=type==BtnType.BossBtn?"task_btn_on":"task_btn_off";
			bossLabel.color=type==BtnType.BossBtn?Color.white:FontConfig.gray;
			bossLabel.effectStyle=type==BtnType.BossBtn?UILabel.Effect.Outline:UILabel.Effect.None;
			
        	teamBtn.spriteName=type==BtnType.TeamBtn?"task_btn_on":"task_btn_off";
        	teamLabel.color=type==BtnType.TeamBtn?Color.white:FontConfig.gray;
			teamLabel.effectStyle=type==BtnType.TeamBtn?UILabel.Effect.Outline:UILabel.Effect.None;
			
        	taskBtn.spriteName=type==BtnType.TaskBtn?"task_btn_on":"task_btn_off";
			taskLabel.color=type==BtnType.TaskBtn?Color.white:FontConfig.gray;
			taskLabel.effectStyle=type==BtnType.TaskBtn?UILabel.Effect.Outline:UILabel.Effect.None;
			
			peopleBtn.spriteName=type==BtnType.PeopleBtn?"task_btn_on":"task_btn_off";
        	peopleLabel.color=type==BtnType.PeopleBtn?Color.white:FontConfig.gray;
			peopleLabel.effectStyle=type==BtnType.PeopleBtn?UILabel.Effect.Outline:UILabel.Effect.None;
        }
        
        /// <summary>
        /// While auto-hunting is on, stops it and polls JudgeSkillOver through the default timer
        /// instead of leaving at once; otherwise it exits immediately.
        /// </summary>
        public void ClickExitBtn(GameObject go){
        	if(GlobalVar.hooking){
        		HookControl.Instance.Stop();
        		FrameTimerManager.getTimer("default").add (1,6,JudgeSkillOver);
        	}else{
        		GoToExit();
        	}
        				
        }
        public void JudgeSkillOver(){
        	// Exits only once the player's actionState is 0, then unregisters itself; until then
        	// it keeps being called on every timer tick.
        	if(GlobalVar.player.actionState==0){
        		GoToExit();
        		FrameTimerManager.getTimer("default").remove(JudgeSkillOver);
        	}
        } 
        public void GoToExit(){
        	Vector2 vec2tmp=new Vector2(8970,9291);
        	// The exit always routes to scene 10400 at the fixed point (8970, 9291).
        	WorldMapUtil.endPoint=new AutoRouteVO(){action=RolePlayer.SCENE,sceneId=10400,absolute=new Vector2(vec2tmp.x,vec2tmp.y)};
        	WorldMapUtil.moveTo(WorldMapUtil.endPoint,false);
        }
        //检测BOSS数据是否有更新
    	public bool Judge(){
    		if(updateList.Count!=cacheList.Count){
    			return true;
    		}
    		for(int i=0;i<updateList.Count;i++){
    			bool found=false;
    			for(int j=0;j<cacheList.Count;j++){
					ProtoBossVO updateTmp=updateList[i];
					ProtoBossVO cacheTmp=cacheList[j];
						if(cacheTmp.BossSort==updateTmp.BossSort){
							found=true;
							if(updateTmp.BossId!=cacheTmp.BossId){
								return true;
							}
						}
				}
				if(!found){
					return true;
				}
			}
			return false;
    	}
    	//更新BOSS信息
    	public void updateBossInfo(){
    		// Does nothing off floors 3 and 4, where dragList was never created.
    		if(InfoVO.now_floor!=3&&InfoVO.now_floor!=4){
				return;
			}
			taskBossList=new List<TaskBossVO>();
			objList=new List<object>();
			//创建任务boss数据
			updateList=InfoVO.Instance.SpecialList[InfoVO.now_floor+1];
			// With an empty cache, isRefresh keeps its previous value, which is true until Judge
			// first runs.
			if(cacheList.Count==0){
				cacheList=updateList;
			}else{
				isRefresh=Judge();
				cacheList=updateList;
			}
			
			if(isRefresh){
				for(int i=0;i<updateList.Count;i++){
					ProtoBossVO protoVO=updateList[i];
					taskBossList.Add(new TaskBossVO(protoVO.BossName,
													protoVO.born_time,
													new Vector2(protoVO.vec2pos.pixel_x,protoVO.vec2pos.pixel_y),
													protoVO.scene_id,
													protoVO.BossLevel));
				}
				for(int i=0;i<taskBossList.Count;i++){
					objList.Add(taskBossList[i]);
	        	}
	            dragList.setListData(objList);
	        	dragList.refresh();
            }

			// The drag threshold is checked even when no rebuild happened, using the same count of
			// more than six as InitUI.
			if(updateList.Count>6){
				dragList.dragable(true);
			}else{
				dragList.dragable(false);
			}
    	}
    	/**
    	 * 查询任务面板子节点
    	 * */
    	public void GetTask(bool isChange){
			// True moves the task panel under content at (-96, 50) after saving its place; false
			// puts it back under the saved parent and position.
			if(isChange){
				taskPosition=taskPanel.transform.localPosition;
				taskTransform=taskPanel.gameObject.transform.parent;
				taskPanel.gameObject.transform.parent=content.transform;
				taskPanel.gameObject.transform.localPosition=new Vector3(-96,50);
			}else{
				taskPanel.gameObject.transform.parent=taskTransform;
				taskPanel.gameObject.transform.localPosition=taskPosition;
			}
    	}
    	/**
    	 * 查询附近玩家子节点
    	 * */
    	public void GetPeople(bool isChange){
    		// Same save-and-reparent scheme as GetTask, placing the nearby-player panel at (-86,
    		// 50).
    		if(isChange){
    			peoplePosition=peoplePanel.transform.localPosition;
    			peopleTransform=peoplePanel.gameObject.transform.parent;
    			peoplePanel.gameObject.transform.parent=content.transform;
    			peoplePanel.gameObject.transform.localPosition=new Vector3(-86,50);
			}else{
    			peoplePanel.gameObject.transform.parent=peopleTransform;
				peoplePanel.gameObject.transform.localPosition=peoplePosition;
			}
    	}
    	/**
    	 * 查询队伍列表子节点
    	 * */
    	public void GetTeam(bool isChange){
			// Same scheme for the team panel, placed at (0, 42); it works on the GameObject's
			// transform directly because teamPanel is stored as a GameObject.
			if(isChange){
				teamTransfer=teamPanel.transform.parent;
				teamPosttion=teamPanel.transform.localPosition;
				teamPanel.transform.parent=content.transform;
				teamPanel.transform.localPosition=new Vector3(0,42);
			}else{
				teamPanel.transform.parent=teamTransfer;
				teamPanel.transform.localPosition=teamPosttion;
			}
    	}
    	
    	public void ShowTips(bool isShow){
		
			if(isShow){
				// The bossBg check skips floors without the boss panel. The badge is created once
				// and reused, and it sits 26 right and 6 up from the task tab, under the tab's
				// parent.
				if(tipsSprite==null&&bossBg!=null){
					tipsSprite=UICreate.createUISprite(taskBtn.gameObject.transform.parent.gameObject,"tipsIcon",26,6,null);
					tipsSprite.transform.localPosition=taskBtn.gameObject.transform.localPosition+new Vector3(26,6);
					tipsSprite.name="tipsSprite";
					tipsSprite.depth=7;
					tipsSprite.SetDimensions(15,15);
				}	
			}else{
				// Destroys the badge and clears the reference so a later ShowTips(true) can create
				// a new one.
				if(tipsSprite!=null){
					UnityEngine.Object.Destroy(tipsSprite.gameObject);
					tipsSprite=null;
				}
			}
			
		}


		void OnDestroy(){
			
			// Clears the shared SpecialList on InfoVO.Instance, so anything reading it after this
			// panel is destroyed finds it null.
			InfoVO.Instance.SpecialList=null;
			if(headPanel!=null){
	            UnityEngine.Object.Destroy(headPanel.content);	            
	            headPanel=null;	
	        }
	        instance = null;	
	        
        }
		/// <summary>
		/// Each step checks for null except the timer removal, so this can run on floors where the
		/// list and exit button were never built.
		/// </summary>
		public void Clean(){		
			if(dragList!=null)dragList.dispose();
			if(exitSprite!=null)UnityEngine.Object.Destroy(exitSprite.gameObject);
         	FrameTimerManager.getTimer("default").remove(OnSecondTimer);
		}
    
    #region button  types
    /// <summary>
    /// Tab identifiers used by BtnCallback to choose the single active view.
    /// </summary>
    enum BtnType{
    	BossBtn,
    	TaskBtn,
    	PeopleBtn,
    	TeamBtn
    }
    #endregion 
}
