using UnityEngine;

/// <summary>
/// 打开物品详情窗口(itemDetail),type 是格子类型
/// </summary>
public class ItemDetailUtil
{
	public static void openDetail(int type, ToolVO vo)
	{
		ItemDetailWindow win = new GameObject("itemDetail").AddComponent<ItemDetailWindow>();
		win.show();
		win.setData(type, vo);
	}
}
