/*
 * Handles all task traffic on the default connection. Each public s method sends one request, and
 * the constructor registers the reply handlers by message id. List replies and update pushes are
 * turned into TaskVO or TaskUpdateVO objects through toTaskList and toNodes and sent on as
 * notifications. Star-refresh and finish-all replies trigger a fresh info request instead of
 * carrying data. Loop and trial info replies also use Helper.isHelper to open a follow-up panel
 * once.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using PureMVC.Patterns;

/// <summary>
/// 任务的协议:任务列表与更新推送、NPC 身上的任务、接交放弃,日常(跑环)任务与试炼任务
/// </summary>
public class TaskProxy : Proxy
{
	public static string NAME = "TaskProxy";
	IConnection con;

	public TaskProxy() : base(NAME)
	{
		con = ConnectionManager.getConnection("default");
		MsgUtil.addEventListener("51400340", rTaskList);
		MsgUtil.addEventListener("81400340", rTaskUpdate);
		MsgUtil.addEventListener("51400342", rDeliverTask);
		MsgUtil.addEventListener("51400344", rLoopTaskInfo);
		// Two ids go to rLoopTaskChanged and two to rTrialTaskChanged. These are the replies to
		// sRefreshStar and sTaskFinishAll, and to sFastFinish and sTrialFinishAll.
		MsgUtil.addEventListener("51400345", rLoopTaskChanged);
		MsgUtil.addEventListener("51400346", rLoopTaskChanged);
		MsgUtil.addEventListener("51400347", rTrialTaskInfo);
		MsgUtil.addEventListener("51400348", rTrialTaskChanged);
		MsgUtil.addEventListener("51400349", rTrialTaskChanged);
		MsgUtil.addEventListener("51400350", rNpcTaskList);
	}

	public void sTaskList()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400340));
	}

	public void sNpcTaskList(int npcId)
	{
		Proto11400350 msg = new Proto11400350();
		msg.npc_id = npcId;
		con.sendMsg<Proto11400350>(msg);
	}

	// 接任务:任务的变化随后由推送(81400340)带来
	public void sAcceptTask(int taskId)
	{
		Proto11400341 msg = new Proto11400341();
		msg.task_id = taskId;
		con.sendMsg<Proto11400341>(msg);
	}

	public void sDeliverTask(int taskId, int isDouble)
	{
		Proto11400342 msg = new Proto11400342();
		msg.task_id = taskId;
		msg.is_double = isDouble;
		con.sendMsg<Proto11400342>(msg);
	}

	public void sAbandonTask(int taskId)
	{
		Proto11400343 msg = new Proto11400343();
		msg.task_id = taskId;
		con.sendMsg<Proto11400343>(msg);
	}

	// 对话任务:和 NPC 说完话
	public void sDramaTaskFinish(int taskId)
	{
		Proto11400351 msg = new Proto11400351();
		msg.task_id = taskId;
		con.sendMsg<Proto11400351>(msg);
	}

	public void sLoopTaskInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400344));
	}

	public void sRefreshStar(int taskId)
	{
		Proto11400345 msg = new Proto11400345();
		msg.task_id = taskId;
		con.sendMsg<Proto11400345>(msg);
	}

	public void sTaskFinishAll()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400346));
	}

	public void sTrialTaskInfo()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400347));
	}

	public void sFastFinish(int taskId)
	{
		Proto11400348 msg = new Proto11400348();
		msg.task_id = taskId;
		con.sendMsg<Proto11400348>(msg);
	}

	public void sTrialFinishAll()
	{
		con.sendMsg<BaseCmd>(new BaseCmd(11400349));
	}

	private void rTaskList(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto51400340 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400340)) as Proto51400340;
		SendNotification("rTaskList", toTaskList(msg.task_list));
	}

	private void rTaskUpdate(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto81400340 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto81400340)) as Proto81400340;
		// The pushed task is reduced to its id, update type, state and nodes.
		TaskUpdateVO vo = new TaskUpdateVO(msg.task.id, msg.update_type, msg.task.state);
		vo.childList = toNodes(msg.task.node_list);
		SendNotification("rTaskUpdate", vo);
	}

	private void rDeliverTask(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		// The deliver reply is used only as a success signal, and its body is not read.
		SendNotification("rDeliverTask");
	}

	private void rLoopTaskInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto51400344 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400344)) as Proto51400344;
		// 从帮助里来:先由 NPC 问是否去做日常任务
		if (Helper.isHelper)
		{
			// The flag is cleared before the panel opens, so the confirm panel appears once per
			// help-triggered request and not on the later refreshes from rLoopTaskChanged.
			Helper.isHelper = false;
			UICreate.create<LoopTaskConfirmPanel>(DataUtils.getWindowUIGo).name = "LoopTaskConfirmPanel";
		}
		// The notification is sent whether or not the panel opened.
		SendNotification("rLoopTaskInfo", msg);
	}

	// 刷星、一键完成后重新取日常任务
	private void rLoopTaskChanged(object evt)
	{
		// On success the full loop info is requested again, so the view refreshes through
		// rLoopTaskInfo instead of reading this reply. A failure changes nothing.
		if (((ByteCode)evt).getErrorCode() == 0) sLoopTaskInfo();
	}

	private void rTrialTaskInfo(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto51400347 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400347)) as Proto51400347;
		// 从帮助里来:打开试炼窗口
		if (Helper.isHelper)
		{
			Helper.isHelper = false;
			// Uses Helper.isHelper once in the same way as the loop reply, opening the trial
			// window through menuOpen.
			SendNotification("menuOpen", new ModuleParam("chooseTaskWindow"));
		}
		SendNotification("rTrialTaskInfo", msg);
	}

	// 一键完成后重新取试炼任务
	private void rTrialTaskChanged(object evt)
	{
		if (((ByteCode)evt).getErrorCode() == 0) sTrialTaskInfo();
	}

	private void rNpcTaskList(object evt)
	{
		if (((ByteCode)evt).getErrorCode() != 0) return;
		Proto51400350 msg = MsgUtil.unSerialize(((ByteCode)evt).getBody(), typeof(Proto51400350)) as Proto51400350;
		// NPC task lists go through the same toTaskList as the full list.
		SendNotification("rNpcTaskList", toTaskList(msg.task_list));
	}

	/// <summary>
	/// Builds one TaskVO per server task in the same order, with only id, state and nodes set. An
	/// empty input gives an empty list.
	/// </summary>
	private List<TaskVO> toTaskList(List<ProtoTask> tasks)
	{
		List<TaskVO> list = new List<TaskVO>();
		foreach (ProtoTask task in tasks)
		{
			TaskVO vo = new TaskVO(task.id, task.state);
			vo.childList = toNodes(task.node_list);
			list.Add(vo);
		}
		return list;
	}

	/// <summary>
	/// Copies each node field by field, keeping the server order and index.
	/// </summary>
	private List<NodeValue> toNodes(List<ProtoTaskNode> nodes)
	{
		List<NodeValue> list = new List<NodeValue>();
		foreach (ProtoTaskNode node in nodes)
		{
			NodeValue nv = new NodeValue();
			nv.index = node.index;
			nv.type = node.type;
			nv.progress = node.progress;
			nv.value = node.value;
			list.Add(nv);
		}
		return list;
	}
}
