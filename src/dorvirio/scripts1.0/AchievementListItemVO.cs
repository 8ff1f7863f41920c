/// <summary>
/// 成就条目:award_status 0未完成 1可领取 2已领取
/// </summary>
public class AchievementListItemVO
{
	public int id;
	public int type;
	public int is_done;
	public int award_status;
	public int progress;
}
