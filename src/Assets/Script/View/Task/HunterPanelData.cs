using System.Collections.Generic;

/// <summary>
/// 猎魔面板的数据(HunterProxy 写入):按组(0 道具、1 积分、2 未回收道具)的列表,剩余秒数,自己的积分与道具数
/// </summary>
public class HunterPanelData
{
	public static Dictionary<int, List<object>> dic = new Dictionary<int, List<object>>();
	public static long time;
	public static int score;
	public static int count;
}
