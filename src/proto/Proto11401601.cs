/*
 * Synthesis list request naming the category through shop_type.
 */
using ProtoBuf;

namespace Proto
{
	// 合成列表(请求):合成类型
	[ProtoContract]
	public class Proto11401601
	{
		[ProtoMember(1)]
		public int shop_type;
	}
}
