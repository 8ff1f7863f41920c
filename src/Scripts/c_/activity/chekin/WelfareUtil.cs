/// <summary>
/// 签到:今天是第几个(从0起),今天的奖励能否领取(1能)
/// </summary>
public class WelfareUtil
{
	public static int currentIndex = 0;
	public static int award = 0;
}
