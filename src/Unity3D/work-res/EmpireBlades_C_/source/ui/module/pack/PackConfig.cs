/*
 * Holds pack limits and returns the item config: the "pack" mini JSON as a dictionary, or null
 * when that JSON is not one.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 物品配置(Resources/config/pack.json,物品id -> 属性)与背包常量
	/// </summary>
	public class PackConfig
	{
		// 背包最大格子数
		public const int PACK_MAX_CAPACITY = 150;
		// 背包里人物装备格子的类型(物品详情:强化、卸下、炫耀)
		public const int MODELTYPE = 8;
		// 背包格子开启冷却的id
		public const string PACKCELLWAITCD = "packCellWaitCD";
		// 一格物品最多叠放的数量
		public static int CELL_MAX_COUNTS = 999;

		public static Dictionary<string, object> getConfig()
		{
			return ConfigManager.getInstance().getMiniJson("pack") as Dictionary<string, object>;
		}
	}
}
