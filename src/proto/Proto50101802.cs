/*
 * Lucky wheel draw reply: type, remaining draws and the indexes of the slots hit.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 幸运转盘抽奖结果:剩余次数、抽中的格子
	[ProtoContract]
	public class Proto50101802
	{
		[ProtoMember(1)]
		public int type1;
		[ProtoMember(2)]
		public int left_time;
		/// <summary>
		/// One draw can hit several slots; the list reads empty when absent.
		/// </summary>
		[ProtoMember(3)]
		public List<int> item_index_list = new List<int>();
	}
}
