/// <summary>
/// 商店出售的物品
/// </summary>
public class ShopItemVO
{
}
