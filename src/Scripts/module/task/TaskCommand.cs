/*
 * Maps each task request notification to the matching TaskProxy call, looking the proxy up on
 * every Execute. Bodies are unboxed as int for the proxy, and sLoopTaskInfo and sLoopTaskState
 * send the same request.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 任务的请求:交给 TaskProxy
/// </summary>
public class TaskCommand : SimpleCommand
{
	public override void Execute(INotification notification)
	{
		TaskProxy proxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		object body = notification.Body;
		switch (notification.Name)
		{
			case "sTaskList":
				proxy.sTaskList();
				break;
			case "sNpcTaskList":
				proxy.sNpcTaskList((int)body);
				break;
			case "sAcceptTask":
				proxy.sAcceptTask((int)body);
				break;
			case "sDeliverTask":
				// 任务id,或 [任务id, 1] 领双倍
				List<int> args = body as List<int>;
				// A List<int> body needs at least two entries. A bare int body sends isDouble 0,
				// so [1001, 1] asks for double and 1001 alone does not.
				if (args != null) proxy.sDeliverTask(args[0], args[1]);
				else proxy.sDeliverTask((int)body, 0);
				break;
			case "sAbandonTask":
				proxy.sAbandonTask((int)body);
				break;
			case "dramaTaskFinish":
				proxy.sDramaTaskFinish((int)body);
				break;
			case "sLoopTaskInfo":
			case "sLoopTaskState":
				proxy.sLoopTaskInfo();
				break;
			case "sRefreshStar":
				proxy.sRefreshStar((int)body);
				break;
			case "sTaskFinishAll":
				proxy.sTaskFinishAll();
				break;
			case "sTrialTaskInfo":
				proxy.sTrialTaskInfo();
				break;
			case "sFastFinish":
				proxy.sFastFinish((int)body);
				break;
			case "sTrialFinishAll":
				proxy.sTrialFinishAll();
				break;
		}
	}
}
