/*
 * Stores the cell type and item in static fields, then requests the "itemDetail" module, whose
 * mediator reads them; a later call overwrites both.
 */
using AssemblyCSharp;

/// <summary>
/// 打开物品详情窗口(itemDetail),type 是格子类型;窗口经 "menuOpen" 打开,打开后取这里的 type、vo
/// </summary>
public class ItemDetailUtil
{
	public static int type;
	public static ToolVO vo;

	public static void openDetail(int type, ToolVO vo)
	{
		ItemDetailUtil.type = type;
		ItemDetailUtil.vo = vo;
		AppFacade.getInstance().SendNotification("menuOpen", new ModuleParam("itemDetail"));
	}
}
