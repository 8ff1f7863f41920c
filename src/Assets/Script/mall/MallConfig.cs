/*
 * Maps the mall tab keys to shop_type numbers 1 to 6. It also holds the limited-time activity flag
 * and seconds as static fields that any code can read or change.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 商城分页与限时活动
	/// </summary>
	public class MallConfig
	{
		public const string USUAL = "usual";
		public const string STRONGER = "stronger";
		public const string PET = "pet";
		public const string FASHION = "fashion";
		public const string GIFT_SHOP = "giftShop";
		public const string LIMIT = "limit";

		// 分页 -> 商城分类(shop_type)
		public static Dictionary<string, int> typeArr = new Dictionary<string, int>
		{
			{ USUAL, 1 }, { STRONGER, 2 }, { PET, 3 }, { FASHION, 4 }, { GIFT_SHOP, 5 }, { LIMIT, 6 }
		};

		// 限时活动是否开启,剩余秒数
		public static bool isActivity = false;
		public static int activity_time = 0;
	}
}
