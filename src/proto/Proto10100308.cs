/*
 * Protobuf message of three ints, tags 1 to 3: pack_type, index, id.
 */
using ProtoBuf;

namespace Proto
{
	// 卸下身上的装备
	[ProtoContract]
	public class Proto10100308
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int index;
		[ProtoMember(3)]
		public int id;
	}
}
