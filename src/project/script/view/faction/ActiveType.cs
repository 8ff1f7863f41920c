/// <summary>
/// 活动变化类型（关闭并排的背包时带上）
/// </summary>
public enum ActiveType
{
	ACTIVITY_CHANGE = 2,
}
