using AssemblyCSharp;

/// <summary>
/// 物品显示:品质颜色、带颜色的名字、背包分类
/// </summary>
public class ToolUtil
{
	// 品质(color) -> 颜色:白、绿、蓝、紫、橙、红
	public static string[] QuasInt = { "ffffff", "ffffff", "00ff00", "00b4ff", "ff00ff", "ff9600", "ff0000" };

	public static string getItemNameWithColor(ToolVO vo)
	{
		return FontConfig.makeColorStr(vo.name, QuasInt[vo.color]);
	}

	/// <summary>
	/// 物品在背包的分类:1装备 2其他
	/// </summary>
	public static int getItemPackType(string id)
	{
		return JsonUtil.getMiniObject(PackConfig.getConfig(), id + ".part") != null ? 1 : 2;
	}
}
