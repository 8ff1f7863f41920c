using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 把背包里的物品寄售到拍卖行
/// </summary>
public class OnSaleWindow : Window
{
	private static OnSaleWindow instance;
	public ToolVO toolData;

	public static OnSaleWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<OnSaleWindow>();
			go.name = "OnSaleWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
	}
}
