/// <summary>
/// 商店出售的物品:回购列表里的序号
/// </summary>
public class ShopItemVO
{
	public int index;
}
