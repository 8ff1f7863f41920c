/*
 * A beast id with its current and total conbine values.
 */
using ProtoBuf;

namespace Proto
{
	// 融合进度
	[ProtoContract]
	public class Proto51400522
	{
		[ProtoMember(1)]
		public long beast;
		[ProtoMember(2)]
		public int conbine_value;
		[ProtoMember(3)]
		public int total_value;
	}
}
