/*
 * Loads the achievement JSON on first use and caches it; a null result is fetched again on the
 * next call.
 */
using System.Collections.Generic;
using AssemblyCSharp;

/// <summary>
/// 成就配置(config/achievement.json):展示的属性与上限、类别列表,各类别的名字与成就
/// </summary>
public class AchievementConfig
{
	private static Dictionary<string, object> config;

	public static Dictionary<string, object> getConfig()
	{
		if (config == null)
			config = ConfigManager.getInstance().getMiniJson("achievement") as Dictionary<string, object>;
		return config;
	}
}
