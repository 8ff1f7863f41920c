/*
 * Lucky wheel info reply: type, draws left, event start, end and remaining ticks, items on the
 * wheel, costs and baseline.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 幸运转盘信息:剩余次数、活动时间、盘上物品、各档消耗、每次抽奖的额度
	[ProtoContract]
	public class Proto50101801
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public int left_time;
		/// <summary>
		/// The tick fields are longs, so they hold values past the int range.
		/// </summary>
		[ProtoMember(3)]
		public long start_tick;
		[ProtoMember(4)]
		public long end_tick;
		[ProtoMember(5)]
		public long left_tick;
		/// <summary>
		/// Both lists read empty, not null, when absent.
		/// </summary>
		[ProtoMember(6)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
		[ProtoMember(7)]
		public List<int> cost = new List<int>();
		[ProtoMember(8)]
		public int baseline;
	}
}
