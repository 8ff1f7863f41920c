/*
 * getConfig returns the treasure config as a dictionary, or null if it is not one. record and
 * recordSpin fill a language template with the name, the item name wrapped as [url=id]...[/url]
 * for chatLinkEvent, and the amount. Each line ends with a newline so records can be joined; item
 * id 1001 gives [url=1001]name[/url].
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;

/// <summary>
/// 宝箱:配置(Resources/config/treasure.json:周围与中间展示的物品)与开宝箱记录的文字
/// </summary>
public class TreasureUtil
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("treasure") as Dictionary<string, object>;
	}

	/// <summary>
	/// 一条记录:谁开出了(带链接、品质色的)物品x数量,换行
	/// </summary>
	public static string record(ProtoDivineRecord rec, int index)
	{
		ToolVO vo = MoreUtil.getVoById(rec.item_id.ToString());
		return string.Format(LanUtil.getValue(110418), rec.name,
			"[url=" + rec.item_id + "]" + ToolUtil.getItemNameWithColor(vo) + "[/url]", rec.amount) + "\n";
	}

	/// <summary>
	/// 一条幸运转盘记录:谁(粉色)转出了(带链接、品质色的)物品x数量,换行
	/// </summary>
	public static string recordSpin(ProtoDivineRecord rec, int index)
	{
		ToolVO vo = MoreUtil.getVoById(rec.item_id.ToString());
		return string.Format(LanUtil.getValue(111002), HtmlUtil.Color(rec.name, "ff58e5"),
			"[url=" + rec.item_id + "]" + ToolUtil.getItemNameWithColor(vo) + "[/url]", rec.amount) + "\n";
	}
}
