using System.Collections.Generic;

/// <summary>
/// 锻造配置(Resources/config/intensify.json):1 强化属性,4 合成,10 镶嵌,13 洗练……
/// </summary>
public class IntensifyConfig
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("intensify") as Dictionary<string, object>;
	}
}
