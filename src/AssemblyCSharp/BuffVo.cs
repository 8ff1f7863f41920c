/*
 * Holds one buff: its id, its end time (-1 means no time limit), its effect values and the fields
 * for its icon.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	/// <summary>
	/// 身上的一个增益:id、结束时间(-1 为不限时)、效果数值;限时图标的剩余秒数
	/// </summary>
	public class BuffVo
	{
		public int buffId;
		public long endTime = -1;
		public List<object> valueList = new List<object>();
		public bool isOverPic;
		public int haveTime;
	}
}
