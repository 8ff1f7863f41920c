/*
 * Protobuf message with int pack_type at tag 1 and int index at tag 2.
 */
using ProtoBuf;

namespace Proto
{
	// 开启背包格子(开到index为止)
	[ProtoContract]
	public class Proto10100303
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int index;
	}
}
