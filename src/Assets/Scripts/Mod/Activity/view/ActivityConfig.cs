/*
 * Returns the parsed activity config as a string-keyed dictionary, or null if ConfigManager's
 * result is not one.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 活动配置(Resources/config/activity.json,活动id -> 说明、奖励等)
	/// </summary>
	public class ActivityConfig
	{
		public static Dictionary<string, object> getConfig()
		{
			return ConfigManager.getInstance().getMiniJson("activity") as Dictionary<string, object>;
		}
	}
}
