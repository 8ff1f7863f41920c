/*
 * Reply with the last auction prices in copper and gold, plus fee_per.
 */
using ProtoBuf;

namespace Proto
{
	// 上次拍卖价格返回
	[ProtoContract]
	public class Proto50100507
	{
		[ProtoMember(1)]
		public int last_copper;
		[ProtoMember(2)]
		public int last_gold;
		[ProtoMember(3)]
		public int fee_per;
	}
}
