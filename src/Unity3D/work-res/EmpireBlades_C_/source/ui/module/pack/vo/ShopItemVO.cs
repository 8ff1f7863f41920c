/// <summary>
/// 商店出售的物品:回购列表里的序号;商店类型、物品、单价、数量
/// </summary>
public class ShopItemVO
{
	public int index;
	public int shopType;
	/// <summary>
	/// Item id as a string, the same form IToolVO uses for id.
	/// </summary>
	public string id;
	public int price;
	public int counts;
}
