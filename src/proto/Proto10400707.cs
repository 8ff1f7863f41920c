/*
 * Swap request naming the two skill slots to exchange.
 */
using ProtoBuf;

namespace Proto
{
	// 交换两格技能的位置
	[ProtoContract]
	public class Proto10400707
	{
		[ProtoMember(1)]
		public int index_1;
		[ProtoMember(2)]
		public int index_2;
	}
}
