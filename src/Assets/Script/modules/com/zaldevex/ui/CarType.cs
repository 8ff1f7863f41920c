/// <summary>
/// 个人运镖的镖车品质（发给服务器的值即下标）
/// </summary>
public enum CarType
{
	Bronze,
	Silver,
	Gold
}
