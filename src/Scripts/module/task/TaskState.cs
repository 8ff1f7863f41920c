/// <summary>
/// 任务状态(TaskVO.state)
/// </summary>
public class TaskState
{
	public const int AVAIL = 2;			//可接
	public const int UNDONE = 3;		//已接,未完成
	public const int FULFILLED = 4;		//可完成
}
