/*
 * Protobuf treasure map record: puzzle id, piece count, state, and the treasure's pixel position
 * in px and py.
 */
using ProtoBuf;

namespace Proto
{
	// 藏宝图：拼图 id、碎片数（4 或 6）、状态（1 未拼完）、宝藏的位置
	[ProtoContract]
	public class Proto80401701
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int counts;
		[ProtoMember(3)]
		public int state;
		[ProtoMember(4)]
		public int px;
		[ProtoMember(5)]
		public int py;
	}
}
