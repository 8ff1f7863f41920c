/*
 * Orange upgrade request locating gear by id, bag type and slot, plus a force-buy flag.
 */
using ProtoBuf;

namespace Proto
{
	// 装备升橙(请求)
	[ProtoContract]
	public class Proto11400622
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
		[ProtoMember(4)]
		public int is_force_buy;
	}
}
