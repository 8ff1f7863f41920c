/*
 * Protobuf message with a single int pack_type at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 背包物品
	[ProtoContract]
	public class Proto10100301
	{
		[ProtoMember(1)]
		public int pack_type;
	}
}
