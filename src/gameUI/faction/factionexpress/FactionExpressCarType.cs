/// <summary>
/// 阵营商车的品质（发给服务器的值即下标）
/// </summary>
public enum FactionExpressCarType
{
	Bronze,
	Silver,
	Gold
}
