using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 翅膀配置(Resources/config/wing.json:翅膀id -> srcId 模型, level/secondLvl 等级档, effectAndPoint 挂点特效)
/// </summary>
public class WingConfig
{
	public static Dictionary<string, object> getConfig()
	{
		return ConfigManager.getInstance().getMiniJson("wing") as Dictionary<string, object>;
	}
}
