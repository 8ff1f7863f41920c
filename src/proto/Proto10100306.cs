/*
 * Protobuf message of three ints, pack_type, index and count, tags 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 出售背包物品
	[ProtoContract]
	public class Proto10100306
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int index;
		[ProtoMember(3)]
		public int count;
	}
}
