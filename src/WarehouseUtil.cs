/*
 * Static store filled by WarehouseProxy and read by WarehouseWindow.refresh; setItems replaces the
 * open count and every slot entry.
 */
using System.Collections.Generic;

/// <summary>
/// 仓库数据:开启的格子数、仓库序号 -> 格子里的物品;取出时记下取出的物品id
/// </summary>
public class WarehouseUtil
{
	public static string takeOutItemId = "";
	public static int openCount = 0;
	public static SortedDictionary<int, IToolVO> items = new SortedDictionary<int, IToolVO>();

	public static void setItems(int count, List<PackUpdateVO> list)
	{
		openCount = count;
		// The store is cleared first so slots missing from the new list end up empty; if an index
		// appears twice, the last entry wins.
		items.Clear();
		foreach (PackUpdateVO u in list)
			items[u.index] = PackListUtil.toVo(u);
	}
}
