/*
 * Side panel that lists the player's tasks as scrollable cells and starts auto-travel toward the
 * current task. Start subscribes to TaskControl events before onInitUI registers TaskMediator and
 * requests the task list, so the ITEM_ADD events from the first load already find the panel
 * listening. onTaskUpdate and onTaskDel keep cells (by id) and listData (sorted) in step, and a
 * debounced layout places rows by listData order. Auto-travel runs through taskId, StartAuto and
 * Guiding: startDelay schedules delay, which clicks the cell for taskId, and onClick routes the
 * player along the task's track. A looping check shows a hint effect for low-level players.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
using AssemblyCSharp;

public class TaskPanel : MonoBehaviour 
{
	public static TaskPanel instance;
	ScrollContainer cellContainer;
	private Dictionary<int,TaskCell2> cells;
	/// <summary>
	/// Holds TaskVOs kept in SortClass order; layout reads it to decide which task each row shows.
	/// </summary>
	ArrayList listData;//for sorting list
	private UIEffect mouse;
	
	private void Start()
	{
		instance = this;
		listData = new ArrayList();
		cells = new Dictionary<int,TaskCell2>();
		
		TaskControl.getInstance().addEventListener(TaskControl.ITEM_ADD,onTaskUpdate); //添加任务		
		TaskControl.getInstance().addEventListener(TaskControl.ITEM_DEL,onTaskDel);		
		TaskControl.getInstance().addEventListener(TaskControl.ITEM_UPDATE,onTaskUpdate); //任务推进
		mouse = UICreate.createEffect(this.gameObject, UrlManager.ModelPath ("GUI_xinshou_zhiyin", "effects"), 155f, -38, 0);
		// The hint check runs every second only below level 30 or in scene "60100"; otherwise the
		// effect is hidden at once.
		if (PlayerData.getInstance().data.lvl < 30 || MapConfig.currSceneId == "60100") {
			InvokeRepeating("check", 1, 1);
		}
		else
			mouse.gameObject.SetActive (false);
		
		if(PlayerData.getInstance().data.lvl>=33 && MapConfig.currSceneId != "60100") Invoke("showExtraTask",2);
		cellContainer = UICreate.create<ScrollContainer>(this.gameObject,0,0);
		cellContainer.setSize(250,220);
		cellContainer.depth = 4;
		cellContainer.dragable = true;
		cellContainer.onComplete = onInitUI;
	}
	
	private void onInitUI(GameObject g)
	{
		AppFacade.getInstance().RegisterMediator(new TaskMediator(TaskMediator.NAME, this));
		AppFacade.getInstance().SendNotification("sTaskList");
		UIEventListener.Get(cellContainer.content.gameObject).onClick = onChange;
	}
	
	/// <summary>
	/// 用于自动任务的开关
	/// </summary>
	private bool startAuto = false;
	public bool StartAuto{
		get{return startAuto;}
		set{startAuto=value;}
	}
	
	private bool guiding = false;
	public bool Guiding {
		get{ return guiding;}
		set{ guiding = value;}
	}
	
	private int tick=0;
	void check()
	{
		tick++;
		// sceneId/10000 == 1 selects scene ids 10000–19999. The hint turns on every 10th tick
		// (every 10 s) and is hidden when any condition fails; onClick resets tick.
		if (PlayerData.getInstance().data.sceneId/10000 == 1 && !NewBieUtil.IsGuiding() && !NewBieWindow.isShow && PlayerData.getInstance().data.lvl < 30)
		{
			if (tick%10==0) mouse.gameObject.SetActive( true );
		}
		else
			if (mouse.gameObject.activeSelf)
			{
				mouse.gameObject.SetActive( false );
			}
	}

	/// <summary>
	/// auto add Task
	/// 自动增加支线任务
	/// </summary>
	public void showExtraTask()
	{
		// Adds ids 101 and 102 with state 2 through the normal U_ADD path, so they raise ITEM_ADD
		// and get cells like server tasks.
		for(int i =1;i<3;i++)
		{
			TaskUpdateVO vo = new TaskUpdateVO(0,0,0);
			vo.id = (100+i);
			vo.state = 2;
			vo.updateType = TaskControl.U_ADD;
			vo.addNode(0,0,1);
			TaskControl.getInstance().update(vo);
		}
	}
	
	public void print()
	{
		SDKInterface.Print("listData---------");
		foreach(TaskVO t in listData) SDKInterface.Print(t.id+":"+t.state);
	}
	
	/// <summary>
	/// add or update task cell
	/// 任务添加或者更新操作
	/// </summary>
	/// <param name="data">Data.</param>
	protected void onTaskUpdate(ty.game.events.UIEvent evt)
	{
		TaskUpdateVO vo = evt.data as TaskUpdateVO;
		TaskVO data = TaskControl.getInstance().getTaskVO(vo.id);
		// ITEM_ADD and ITEM_UPDATE both land here; an existing cell means update, and a missing
		// one means add.
		if(cells.ContainsKey(vo.id))//update
		{
			cells[vo.id].setValue(data);
			if (data.state == 3 || data.state == 4) {
				// For collect or kill tasks, auto-travel restarts after 1 s when progress is 0 and
				// after 2 s when progress reaches value; other task types restart after 1 s.
				if (data.childList.Count != 0 && (data.childList[0].type == "collect" || data.childList[0].type == "kill")) { 
					if (data.childList[0].progress == 0) {
						taskId = vo.id;
						StartAuto = true;
						startDelay (1);
					}
					if (data.childList[0].progress == data.childList[0].value)
					{
						taskId = vo.id;
						StartAuto = true;
						startDelay (2);
					}
						
				}
				else {
					taskId = vo.id;
					StartAuto = true;
					startDelay(1);
				}
			}
		}
		else//add
		{
			cells[vo.id] = UICreate.create<TaskCell2>(cellContainer.content.gameObject);
			cells[vo.id].setValue(data);
			cells[vo.id].onSelect = onClick;
			
			// 1 is not U_DEL, so listChange inserts and re-sorts.
			listChange(vo.id,1);
			
			// Cancelling first merges a burst of adds into one layout, run 0.1 s after the last
			// add.
			CancelInvoke("layout");
			Invoke("layout",0.1f);
			// Only type 1 tasks outside states 0 and 1 become the auto target; the listed ids take
			// that role without an automatic start.
			if (data.state != 0 && data.state != 1 && data.type == 1){
				taskId = vo.id;
				if (vo.id == 100100001)//任务开始时  打开对话
					StartAuto = true;
				
				//接到任务 特殊处理的列表
				if (vo.id == 100100005 || vo.id == 100100012 || vo.id == 100100037 || vo.id == 100100040 || vo.id == 100100043 || vo.id == 100100063 || vo.id == 100100064
					 || vo.id == 100100069 || vo.id == 100100072 || vo.id == 100100075 || vo.id == 100100101 || vo.id == 100100120 || vo.id == 100100126 || vo.id == 100100129)
				{}
				else
				if (StartAuto == true)
					startDelay(2);
			}
			else if (vo.id == 100100059 || vo.id == 100100074 || vo.id == 100100094) {
				taskId = vo.id;
				if (StartAuto == true)
					startDelay(2);
			}
		}
	}
	/// <summary>
	/// delete task cell 
	/// 任务完成后删除对应的任务单元
	/// </summary>
	/// <param name="id">Identifier.</param>
	protected void onTaskDel(ty.game.events.UIEvent evt)
	{
		TaskUpdateVO vo = evt.data as TaskUpdateVO;
		int id = vo.id;
		if(cells.ContainsKey(id))
		{
			// Between level 32 and 44, removing a type 1 task schedules checkTask 1 s later.
			if(PlayerData.getInstance().data.lvl >= 32 && PlayerData.getInstance().data.lvl < 45 && cells[id].data.type == 1) Invoke("checkTask",1f);
			UnityEngine.GameObject.Destroy(cells[id].gameObject);
			cells.Remove(id);
			listChange(id,2);
			
			CancelInvoke("layout");
			Invoke("layout",0.1f);
		}
	}
	
	/// <summary>
	/// update sorted list
	/// 更新任务列表数据
	/// </summary>
	/// <param name="id"></param>
	/// <param name="updateType"></param>
	void listChange(int id,int updateType)
	{
		// Removes every entry with the id, walking backward so that RemoveAt does not shift
		// unvisited entries.
		if(updateType == TaskControl.U_DEL)
		{
			for(int i=listData.Count-1;i>=0;i--)
			{
				if((listData[i] as TaskVO).id == id)
				{
					listData.RemoveAt(i);
				}
			}
		}else{
			TaskVO taskVO =  TaskControl.getInstance().getTaskVO(id);
			listData.Add(taskVO);
			listData.Sort(new SortClass());
		}
	}
	
	public void checkTask()
	{
		// Stops if any type 1 task in listData has a state other than 1; otherwise the completion
		// window opens when a type 3 or trial task is held and no guide is running.
		for(int i = 0; i < listData.Count; i++)
		{
			if(listData[i] != null)
			{
				TaskVO taskVO = listData[i] as TaskVO;

				if(taskVO.type == 1 && taskVO.state != 1)
				{
					return;
				}
			}
		}

		if((TaskControl.getInstance().hasTask(3) || TaskControl.getInstance().hasTrialTask()) && !NewBieUtil.IsGuiding()) AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("taskDoneTip"));
	}

	public void refresh()
	{
		cellContainer.content.Refresh();
	}
	public void layout()
	{
		Transform root = cellContainer.content.transform;
		TaskVO data;
		// Row i takes the task at listData[i], so listData must hold at least as many entries as
		// the content has children. Rows are 65 units apart.
		for(int i = 0;i < root.childCount;i++)
		{
			data = TaskControl.getInstance().getTaskVO ((listData[i] as TaskVO).id);
			cells[data.id] = root.GetChild(i).GetComponent<TaskCell2>();
			root.GetChild(i).GetComponent<TaskCell2>().setValue(data);
			root.GetChild(i).localPosition = new Vector3(0,-i*65,0);
		}
		cellContainer.content.transform.localPosition = Vector3.zero;
		cellContainer.content.clipOffset = new Vector2(0,-7);
		cellContainer.content.clipRange = new Vector4(cellContainer.w/2,-69,cellContainer.w,cellContainer.h);
		cellContainer.setBarLocation(new Vector3(250,-68));
		// Dragging and its collider are turned on only above 3 rows, since the 220-high view fits
		// 3.
		cellContainer.content.GetComponent<UIDraggablePanel>().enabled = (root.childCount>3);
		cellContainer.content.GetComponent<BoxCollider>().enabled = (root.childCount>3);
	}
	
	public void startDelay( float _time )
	{
		// Nothing is scheduled while a click-started route is running (Guiding).
		if(StartAuto && !guiding)
			Invoke ("delay",_time);
	}
	
	private int taskId =0 ;
	public int getTaskID()
	{
		return taskId;
	}
	
	private void delay(){
		// Clicks the cell for taskId only if auto mode is still on, no drama is playing, the task
		// still exists and the player can walk.
		if(StartAuto && !GlobalVar.isDramaing && TaskControl.getInstance().getTaskVO(taskId) != null)
		{
			if(MapUtil.isBaseScene(V2Action.WALK))
			{
				if(MoveUtil.canMove())
				{
					// Finds the cell by a child name equal to the task id, the same naming that
					// onClick parses.
					this.onClick (this.cellContainer.content.transform.FindChild(taskId.ToString()).gameObject);
				}
			}
		}
		
		// Clears any other pending delay calls, so one pass serves any number of startDelay calls.
		CancelInvoke("delay");
		
	}
	
	private void onChange(GameObject g)
	{
		Vector3 vt = cellContainer.content.transform.InverseTransformPoint(UICamera.lastHit.point);
		// The hit point is turned into a row index. The cast applies before the division, which
		// truncates toward zero: y = -140 gives -180/65 = -2, so index 2.
		int index = (int)(vt.y - 40) / 65;
		index = Mathf.Abs(index);
		Transform srcTransform = cellContainer.content.transform;
		if(index >= srcTransform.childCount || index < 0) return;
		Transform trans = srcTransform.GetChild(index);
		TaskCell2 cell = trans.GetComponent<TaskCell2>();
		cell.onClick(null);
	}

	private void onClick(GameObject g)
	{
		if (GlobalVar.isDramaing) return;
		mouse.gameObject.SetActive (false);
		tick = 0;
		
		

		// The clicked object's name is parsed as the task id.
		TaskVO data = TaskControl.getInstance().getTaskVO(int.Parse((g.transform as Transform).name));
		if (data.traceVO.openStr != null && data.state == 3)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(data.traceVO.openStr.Split(',')[0]));
			return;
		}
		if (data.isFuben && data.fubenID != 0 && data.state == 3)
		{
			AppFacade.getInstance().SendNotification("sDramaFubenStart", data.fubenID);
			return;
		}
		if (data.id == 101)
		{
			int lvl = PlayerData.getInstance().data.lvl;
			// Reads the config entries [minLvl, maxLvl, track] and uses the first whose range
			// contains the player's level. Example: with [30,39,…], level 35 matches.
			List<object> list = JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson("extra_task"),"101.hook") as List<object>;
			foreach(List<object> item in list)
			{
				if (lvl >= Convert.ToInt32 (item[0]) && lvl <= Convert.ToInt32(item[1]))
				{
					data.track_accept = new TaskTrackVO(item[2].ToString());
					break;
				}
			}
		}
		// Auto mode continues only for type 1 tasks. Guiding then blocks startDelay while this
		// route runs.
		StartAuto = (data.type == 1);
		Guiding = true;
		
		HookControl.Instance.Stop();   // 停止挂机
		
		TaskTrackVO trackVO = data.traceVO;
		string routeID = data.traceVO.routeVO.thingId.ToString();
		if(trackVO.openStr!=null)
		{
			AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam(trackVO.openStr.Split(',')[0],0,0));
		}else if(routeID.Substring(0,1) == "8")  //点击对话时判断下一个终点是什么，主要是怕下一个终点是"传送点"时游戏智能辨认后会直接传送，针对自动任务使用
		{
			trackVO.routeVO.action = RolePlayer.NPC_TALK;
		}else if(FightControl.canCollect(routeID))
		{
			trackVO.routeVO.action = RolePlayer.PRODUCE_HOOK;
		}else{
			trackVO.routeVO.action = RolePlayer.HOOK;
		}

		WarmTip.GetInstance().Show(TipOption.Walking, false);
		WorldMapUtil.endPoint = trackVO.routeVO;
		WorldMapUtil.moveTo(WorldMapUtil.endPoint);
		if(ExpPanel.isShow) ExpPanel.getInstance().hide();

	}
	
	private class SortClass : IComparer
	{
		/// <summary>
		/// When both tasks have a nonzero trial_lvl, the higher trial_lvl sorts first; otherwise
		/// the lower type sorts first. Example: trial 5 comes before trial 3, and type 1 comes
		/// before type 3.
		/// </summary>
		int IComparer.Compare(object a, object b)
		{
			if((a as TaskVO).trial_lvl != 0 && (b as TaskVO).trial_lvl != 0)
			{
				if((a as TaskVO).trial_lvl < (b as TaskVO).trial_lvl) return 1;
				else if((a as TaskVO).trial_lvl > (b as TaskVO).trial_lvl) return -1;
				else return 0;
			}
			else
			{
				if((a as TaskVO).type > (b as TaskVO).type) return 1;
				else if((a as TaskVO).type < (b as TaskVO).type) return -1;
				else return 0;
			}
		}
	}
}
