/*
 * Protobuf message with a single int pack_type at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 整理背包
	[ProtoContract]
	public class Proto10100304
	{
		[ProtoMember(1)]
		public int pack_type;
	}
}
