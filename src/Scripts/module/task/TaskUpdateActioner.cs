/// <summary>
/// 任务加入或推进后要做的事，按第一个子任务的类型（kill、collect 等）分派；各玩法模块在这里接入
/// </summary>
public class TaskUpdateActioner
{
	public static void onUpdate(int taskId, int state, string type)
	{
	}
}
