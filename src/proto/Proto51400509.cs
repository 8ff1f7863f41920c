/*
 * A full ProtoBeastInfo plus a sub_beast id stored as a long.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物融合:融合后主宠的详情与被吞噬的副宠
	[ProtoContract]
	public class Proto51400509
	{
		[ProtoMember(1)]
		public ProtoBeastInfo beast;
		[ProtoMember(2)]
		public long sub_beast;
	}
}
