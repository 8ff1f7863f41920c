/// <summary>
/// Shared category to preselect when another window opens achievements.
/// </summary>
public class AchievementUtil
{
	// 从其他窗口跳来时要选中的成就类别,-1为不指定
	public static int currType = -1;
}
