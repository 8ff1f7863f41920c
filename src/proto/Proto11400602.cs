/*
 * Enhance request; fields 1 to 3 locate the gear as in the info request, and fields 4 to 6 are
 * option flags.
 */
using ProtoBuf;

namespace Proto
{
	// 强化(请求):自动购买材料、一键强化、用精华池
	[ProtoContract]
	public class Proto11400602
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
		[ProtoMember(4)]
		public int auto_use;
		[ProtoMember(5)]
		public int one_key;
		[ProtoMember(6)]
		public int use_perfect;
	}
}
