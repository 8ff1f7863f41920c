using System.Collections.Generic;

/// <summary>
/// 锻造配置(Resources/config/intensify.json):1 强化属性,4 合成,10 镶嵌,13 洗练……
/// </summary>
public class IntensifyConfig
{
	// 强化的最高等级(强化窗口按 1.refine_process 的级数设)
	public static int intensifyMax;

	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("intensify") as Dictionary<string, object>;
	}
}
