/*
 * Lazy singleton. showWindow stores the item in toolData before show, and isShopBuy keeps whatever
 * value was last set until setIsShopBuy changes it.
 */
using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 商店购买物品;isShopBuy 为假时是城市商店的购买
/// </summary>
public class ShopBuyWindow : Window
{
	private static ShopBuyWindow instance;
	public ToolVO toolData;

	public static ShopBuyWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<ShopBuyWindow>();
			go.name = "ShopBuyWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
	}

	public bool isShopBuy = true;

	public void setIsShopBuy(bool isShop)
	{
		isShopBuy = isShop;
	}
}
