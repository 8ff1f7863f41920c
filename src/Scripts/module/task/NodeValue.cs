/// <summary>
/// 子任务的进度
/// </summary>
public class NodeValue
{
	public int index;		//第几个子任务
	public string type;		//kill、collect 等
	public int progress;	//当前进度
	public int value;		//要达到的数量
}
