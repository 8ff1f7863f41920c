/*
 * Keeps the player's task list in two lists split by state and reports every change as an event.
 * The task list comes in through setData, and changes come through update, which sorts each change
 * into add, delete or progress handling. Every add, delete or update fires ITEM_ADD, ITEM_DEL or
 * ITEM_UPDATE carrying the task id. Adds and updates also pass the task to TaskUpdateActioner and
 * move NPC markers through NpcStateControl. One shared instance is reached through getInstance.
 */
using System;
using System.Collections.Generic;
using ty.game.events;

public class TaskControl : EventDispatcher
{
	public const string LIST_CHANGE="ListChange";
	public const string ITEM_ADD = "ItemAdd";
	public const string ITEM_UPDATE = "ItemUpdate";
	public const string ITEM_DEL = "ItemDel";
	
	/// <summary>
	/// Scratch reference that genTaskVO, addTask and update overwrite on each call; its value only
	/// means something within the call that set it.
	/// </summary>
	private TaskVO tmpTaskVO;
	
	/// <summary>
	/// Tasks whose state is 2; every other state goes to acceptedList (see addToTaskList).
	/// </summary>
	public List<TaskVO> acceptList;
	public List<TaskVO> acceptedList;
	
	/// <summary>
	/// Values for TaskUpdateVO.updateType that update branches on; TaskPanel.listChange uses U_DEL
	/// the same way.
	/// </summary>
	public const int U_ADD = 1;
	public const int U_DEL = 2;
	public const int U_UPD = 3;
	
	NpcStateControl npcState;
	public TaskControl()
	{
		npcState = NpcStateControl.getInstance();
		acceptList = new List<TaskVO>();
		acceptedList = new List<TaskVO>();
		
	}
	/// <summary>
	/// help to init task list
	/// </summary>
	/// <param name="list"></param>
	public void setData(List<TaskVO> list)
	{
		// Tasks are filled first so that the NPC refresh that follows reads the new lists.
		setTasks(list);
		npcState.notifiAllNPC();
	}
	/// <summary>
	/// help to init task list
	/// </summary>
	/// <param name="data"></param>
	void setTasks(List<TaskVO> data)
	{
		// A null or empty list returns before the lists are cleared, so the old tasks stay.
		if(data == null || data.Count<=0) return;
		acceptList = new List<TaskVO>();
		acceptedList = new List<TaskVO>();
		
		TaskVO task;
		for(int i = 0;i<data.Count;i++)
		{
			task = data[i];
			// Each task is filled before addToTaskList so that listeners of the ITEM_ADD event see
			// a complete TaskVO.
			TaskUtil.autoFill(task);
			addToTaskList(task);
		}
	}
	/// <summary>
	/// general update entry
	/// notify coming change,add/del/avcept...
	/// </summary>
	/// <param name="vo"></param>
	public void update(TaskUpdateVO vo)
	{
		// An updateType that matches none of the three constants is ignored.
		if(vo.updateType == U_ADD)
		{
			addTask(vo);
		}
		else if(vo.updateType == U_DEL)
		{
			delTask(vo.id);
		}
		else if(vo.updateType == U_UPD)
		{
			// An update for an id that is not held is dropped without an event.
			tmpTaskVO = getTaskVO(vo.id);
			if(tmpTaskVO == null || npcState == null)
			{
				return;
			}
			
			//NPC表现状态更新
			if(vo.state == 2 || vo.state == 1)
				npcState.updateNPCState(tmpTaskVO.acceptNPC,vo.state);
			else
				npcState.updateNPCState(tmpTaskVO.completeNPC,vo.state);
			
			//任务状态更新
			tmpTaskVO.state = vo.state;
			
			// Children are merged by index. Example: the task holds 2 children; an entry with
			// index 1 overwrites child 1's progress, and an entry with index 5 is appended at
			// position 2, not at 5.
			foreach(NodeValue nv in vo.childList)//编排一级子任务
			{
				if(nv.index < tmpTaskVO.childList.Count)
				{
					tmpTaskVO.childList[nv.index].index = nv.index;
					tmpTaskVO.childList[nv.index].progress = nv.progress;
				}
				else
				{
					tmpTaskVO.childList.Add(nv);
				}
			}
			// The event carries only the id. Listeners read the merged task back through
			// getTaskVO.
			dispatchEvent(new UIEvent(ITEM_UPDATE,new TaskUpdateVO(vo.id,TaskControl.U_UPD,0)));
			taskUpdated(vo.id,vo.state,vo.childList);
		}
	}
	
	private void addToTaskList(TaskVO task)
	{
		
		// The id and list code in the event (2 or 3) tell a listener which list took the task.
		if(task.state == 2)
		{
			acceptList.Add(task);
			dispatchEvent(new UIEvent(ITEM_ADD,new TaskUpdateVO(task.id,2,0)));
		}else{
			acceptedList.Add(task);
			dispatchEvent(new UIEvent(ITEM_ADD,new TaskUpdateVO(task.id,3,0)));
			
		}
		taskUpdated(task.id,task.state,task.childList);
	}

	private TaskVO addTask(TaskUpdateVO vo)
	{
		// genTaskVO builds and fills the task from the update's id, state and child nodes before
		// it is filed.
		tmpTaskVO = genTaskVO(vo.id,vo.state,vo.childList);
		
		addToTaskList(tmpTaskVO);
		return tmpTaskVO;
	}
	private int delTask(int id)
	{
		int npcId = 0;
		// tmp is null for an unknown id. Both Remove calls then fail, and the method returns 0
		// with no event.
		TaskVO tmp = getTaskVO(id);
		
		if(acceptList.Remove(tmp))
		{
			dispatchEvent(new UIEvent(ITEM_DEL,new TaskUpdateVO(tmp.id,2,0)));
			// After the first removal, further acceptList entries with the same id are removed as
			// well, until getTaskVO finds none.
			TaskVO dup = getTaskVO(id);
			while(dup!=null && acceptList.Remove(dup))
			{
				dup = getTaskVO(id);
			}
		}
		else
		{
			if(acceptedList.Remove(tmp))
			{
				dispatchEvent(new UIEvent(ITEM_DEL,new TaskUpdateVO(tmp.id,3,0)));
			}
		}
		// The state held before deletion chooses which NPC's marker is cleared, using the same
		// split as addToTaskList. The returned NPC id is 0 if nothing was found.
		if(tmp!=null)
		{
			if(tmp.state == 2)//接任务状态
			{
				npcId = tmp.acceptNPC;
				npcState.delNPCState(tmp.acceptNPC,tmp.state);
			} else {
				npcId = tmp.completeNPC;
				npcState.delNPCState(tmp.completeNPC,tmp.state);
			}
		}
		
		return npcId;
	}

	private void taskUpdated(int tid,int tState,List<NodeValue> list)
	{
		string type = null;
		// Only the first child's type is passed on; with no children the actioner gets null.
		if(list != null && list.Count >= 1)
		{
			type = list[0].type;
		}
		TaskUpdateActioner.onUpdate(tid,tState,type);
	}
	/// <summary>
	/// get TaskVO by tid
	/// </summary>
	/// <param name="tid"></param>
	/// <returns></returns>
	public TaskVO getTaskVO(int tid)
	{
		TaskVO vo;
		int i;
		
		// Both lists are searched from the end, acceptedList first. A later entry therefore wins
		// inside a list, and acceptedList wins over acceptList for a duplicated id.
		for(i = acceptedList.Count -1; i>=0;i--)
		{
			vo = acceptedList[i];
			if(vo.id == tid)
				return vo;
		}
		for(i = acceptList.Count -1; i>=0;i--)
		{
			vo = acceptList[i];
			if(vo.id == tid)
				return vo;
		}
		
		return null;
	}
	
	/// <summary>
	/// generate a temp TaskVO
	/// </summary>
	/// <param name="tid"></param>
	/// <param name="state"></param>
	/// <param name="childList"></param>
	/// <returns></returns>
	public TaskVO genTaskVO(int tid,int state,List<NodeValue> childList)
	{
		// TaskUtil.autoFill completes the other fields from the id, state and children set here;
		// the constructor arguments are overwritten.
		tmpTaskVO = new TaskVO(0,0);
		tmpTaskVO.id = tid;
		tmpTaskVO.state = state;
		tmpTaskVO.childList = childList;
		TaskUtil.autoFill(tmpTaskVO);
		return tmpTaskVO;
	}
	
	/// <summary>
	/// 是否有对应类型的任务
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	public bool hasTask(int type)
	{
		TaskVO task;
		foreach(TaskVO tmp in acceptList)
		{
			task = tmp;
			if(task.type == type) return true;
		}
		foreach(TaskVO tmp in acceptedList)
		{
			task = tmp;
			if(task.type == type) return true;
		}
		return false;
	}
	/// <summary>
	/// 是否有试炼塔副本任务
	/// </summary>
	/// <returns></returns>
	public bool hasTrialTask()
	{
		TaskVO task;
		foreach(TaskVO tmp in acceptList)
		{
			task = tmp;
			if(task.trial_lvl != 0) return true;
		}
		foreach(TaskVO tmp in acceptedList)
		{
			task = tmp;
			if(task.trial_lvl != 0) return true;
		}
		return false;
	}
	private static TaskControl instance;
	/// <summary>
	/// Created lazily on first use, without locking.
	/// </summary>
	public static TaskControl getInstance()
	{
		if(instance == null) instance = new TaskControl();
		return instance;
	}
	
	public void print()
	{
		SDKInterface.Print("acceptList---------");
		foreach(TaskVO tmp in acceptList)
		{
			TaskVO t =tmp;
			SDKInterface.Print(t.id+":"+t.state);
		}
		SDKInterface.Print("acceptedList---------");
		foreach(TaskVO tmp in acceptedList)
		{
			TaskVO t =tmp;
			SDKInterface.Print(t.id+":"+t.state);
		}
	}
}
