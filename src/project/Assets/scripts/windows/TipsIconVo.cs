/*
 * Holds a shared tip-status map and finds a module's tip id by scanning the singleTip entries of
 * the tips config.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 功能按钮上的提示：提示id -> 状态（非0 显示）
/// </summary>
public class TipsIconVo
{
	public static Dictionary<int, int> tipsStatue = new Dictionary<int, int>();
	// 新功能(新开背包格子)的提示id,与提示的开启状态
	public const int FUNCTIONTIP = 1001;
	public const int IS_OPEN = 1;

	/// <summary>
	/// 模块名对应的提示id，没有返回 0
	/// </summary>
	public static int GetModuleIdByName(string name)
	{
		Dictionary<string, object> tips = JsonUtil.getMiniObject(TipsConfig.getConfig(), "singleTip") as Dictionary<string, object>;
		if (tips == null)
			return 0;
		foreach (KeyValuePair<string, object> tip in tips)
		{
			if (JsonUtil.getString(tip.Value as Dictionary<string, object>, "module") == name)
				return int.Parse(tip.Key);
		}
		return 0;
	}
}
