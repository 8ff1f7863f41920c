/*
 * Protobuf message with pack_type and index as ints, tags 1 and 2.
 */
using ProtoBuf;

namespace Proto
{
	// 背包下一个格子的开启信息
	[ProtoContract]
	public class Proto10100302
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int index;
	}
}
