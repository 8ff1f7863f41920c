/*
 * Holds process-wide activity state in static fields. ActivityProxy fills actList, and
 * canJumpToActivityWindow reads it, refusing unknown ids and state 3.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 活动状态:活动id -> 活动列表的一项(收到活动列表时记下)
	/// </summary>
	public class ActivityUtil
	{
		public static Dictionary<int, ActivityListVO> actList = new Dictionary<int, ActivityListVO>();
		// 活动窗口打开中
		public static bool isFirstOpen = false;
		// 个人运镖在双倍时段
		public static bool isSelfDouble = false;

		/// <summary>
		/// 活动列表里有这个活动且没有结束时能跳到活动窗口
		/// </summary>
		public static bool canJumpToActivityWindow(int id)
		{
			ActivityListVO vo;
			return actList.TryGetValue(id, out vo) && vo.state != 3;
		}
	}
}
