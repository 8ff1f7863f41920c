/// <summary>
/// 任务奖励的一件物品
/// </summary>
public class TaskGoodVO
{
	public int cid;			//物品id
	/// <summary>
	/// How many of this item the reward gives.
	/// </summary>
	public int count;
	public int bind;		//0.未绑定 1.绑定
}
