/*
 * After a task changes, onUpdate asks a showing task window to fetch fresh info when the task id
 * belongs to that window's config; the two checks are independent, so one task can trigger both
 * requests.
 */
using AssemblyCSharp;

/// <summary>
/// 任务加入或推进后要做的事，按第一个子任务的类型（kill、collect 等）分派；各玩法模块在这里接入
/// </summary>
public class TaskUpdateActioner
{
	public static void onUpdate(int taskId, int state, string type)
	{
		// 日常(跑环)任务、试炼任务变了:开着的窗口重新取信息
		if (isOpen("loopTaskWindow") && inConfig("routine", taskId))
			AppFacade.getInstance().SendNotification("sLoopTaskInfo");
		if (isOpen("chooseTaskWindow") && inConfig("trial", taskId))
			AppFacade.getInstance().SendNotification("sTrialTaskInfo");
	}

	private static bool isOpen(string name)
	{
		Popup win = ShowWin.getInstance().getWin(name, false);
		return win != null && win.isShow;
	}

	/// <summary>
	/// Task ids are looked up as string keys, so task 1001 matches the "1001" entry.
	/// </summary>
	private static bool inConfig(string config, int taskId)
	{
		return JsonUtil.getMiniObject(ConfigManager.getInstance().getMiniJson(config), taskId.ToString()) != null;
	}
}
