/*
 * Four ints, tags 1 to 4, naming the listing by market_index instead of a pack slot.
 */
using ProtoBuf;

namespace Proto
{
	// 继续拍卖物品
	[ProtoContract]
	public class Proto10100506
	{
		[ProtoMember(1)]
		public int market_index;
		[ProtoMember(2)]
		public int money_type;
		[ProtoMember(3)]
		public int money_amount;
		[ProtoMember(4)]
		public int send_brocast;
	}
}
