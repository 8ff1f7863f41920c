/*
 * A panel reply bundling the mode, item and owned-index lists, three time counters and six cost
 * pairs; each ProtoPairObj field is a separate nested message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 占卜面板返回:模式、面板上的物品(物品id,数量)、已占得的位置、次数、各种花费(货币类型或物品id,数量)
	[ProtoContract]
	public class Proto50401801
	{
		[ProtoMember(1)]
		public int mode;
		[ProtoMember(2)]
		public List<ProtoPairObj> item_list = new List<ProtoPairObj>();
		/// <summary>
		/// Holds plain int indexes kept apart from item_list; the message itself does not link the
		/// two lists.
		/// </summary>
		[ProtoMember(3)]
		public List<int> own_list = new List<int>();
		[ProtoMember(4)]
		public int left_times;
		[ProtoMember(5)]
		public int max_times;
		[ProtoMember(6)]
		public int vip_free_times;
		/// <summary>
		/// Each of the six cost pairs (once, all and refresh, for money and for item) stays null
		/// when the sender leaves it out.
		/// </summary>
		[ProtoMember(7)]
		public ProtoPairObj once_money;
		[ProtoMember(8)]
		public ProtoPairObj once_item;
		[ProtoMember(9)]
		public ProtoPairObj all_money;
		[ProtoMember(10)]
		public ProtoPairObj all_item;
		[ProtoMember(11)]
		public ProtoPairObj refresh_money;
		[ProtoMember(12)]
		public ProtoPairObj refresh_item;
	}
}
