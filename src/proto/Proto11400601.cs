/*
 * Enhance info request locating the gear by item id, bag type and slot.
 */
using ProtoBuf;

namespace Proto
{
	// 强化信息(请求):装备id与所在背包、格子
	[ProtoContract]
	public class Proto11400601
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
	}
}
