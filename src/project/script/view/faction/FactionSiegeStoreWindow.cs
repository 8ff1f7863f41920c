/// <summary>
/// 攻城战商店，按钮列表切换礼包、元宝、城主商店
/// </summary>
public class FactionSiegeStoreWindow : Window
{
	/// <summary>
	/// Starts on the gift shop page.
	/// </summary>
	public string currType = FactionSiegeConfig.GIFT_SHOP;

	/// <summary>
	/// Only records the page; nothing here redraws.
	/// </summary>
	public void setShopType(string type)
	{
		currType = type;
	}

	/// <summary>
	/// Nested page-key constants; currType holds one of them.
	/// </summary>
	public class FactionSiegeConfig
	{
		public const string GIFT_SHOP = "giftShop";
		public const string GOLD = "gold";
		public const string CHATELAIN = "chatelain";
	}
}
