/*
 * Protobuf buff record: an id, an end time held as a long, and a list of int values that starts
 * empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 增益:id、结束时间(-1 不限时)、效果数值(填进说明)
	[ProtoContract]
	public class ProtoBuff
	{
		[ProtoMember(1)]
		public int buff_id;
		[ProtoMember(2)]
		public long end_time;
		[ProtoMember(3)]
		public List<int> value_list = new List<int>();
	}
}
