/*
 * Reads the "auction" config through ConfigManager; the result is null when that value is not a
 * Dictionary<string, object>.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 拍卖行配置(Resources/config/auction.json):物品分类树与筛选项
	/// </summary>
	public class AuctionConfig
	{
		public static Dictionary<string, object> getConfig()
		{
			return ConfigManager.getInstance().getMiniJson("auction") as Dictionary<string, object>;
		}
	}
}
