using System.Collections.Generic;

public class HunterPanelData
{
	public static Dictionary<int, List<object>> dic = new Dictionary<int, List<object>>();
	public static long time;
	public static int score;
	public static int count;
}
