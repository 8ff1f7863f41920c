/*
 * Fetches the parsed tips config from ConfigManager; a result that is not a dictionary comes back
 * as null.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 提示配置(Resources/config/tips.json):singleTip.提示id.module 提示所属的模块,expTips.按钮名 按钮上汇总的提示id
	/// </summary>
	public class TipsConfig
	{
		public static Dictionary<string, object> getConfig()
		{
			return ConfigManager.getInstance().getMiniJson("tips") as Dictionary<string, object>;
		}
	}
}
