/// <summary>
/// 活动列表的一项
/// </summary>
public class ActivityListVO
{
	public int index;				//活动id
	public int state;				//0 未开始 1 可参加 2 进行中 3 已结束 5 怪物攻城预告
	public bool isFlashing;
	public int currTimes;			//已参加次数
	public int left_time;			//倒计时（秒）
	public int condition;			//5 报名阶段 6 下注阶段
	public int rand_scene1;
	public int rand_scene2;
}
