using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// 商城物品赠送给好友
/// </summary>
public class MallGivePresentWindow : Window
{
	private static MallGivePresentWindow instance;
	public ToolVO toolData;

	public static MallGivePresentWindow getInstance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject();
			instance = go.AddComponent<MallGivePresentWindow>();
			go.name = "MallGivePresentWindow";
		}
		return instance;
	}

	public void showWindow(ToolVO data)
	{
		toolData = data;
		show();
	}
}
