/// <summary>
/// 商店窗口，按钮列表切换商店种类
/// </summary>
public class ShopWindow : Window
{
	/// <summary>
	/// Stays empty until setShopType stores a shop type.
	/// </summary>
	public string currType = "";

	public void setShopType(string type)
	{
		currType = type;
	}
}
