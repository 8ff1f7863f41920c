/*
 * Protobuf message of three ints, tags 1 to 3: listing index, item id and amount.
 */
using ProtoBuf;

namespace Proto
{
	// 拍卖购买
	[ProtoContract]
	public class Proto10100503
	{
		[ProtoMember(1)]
		public int market_index;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int buy_amount;
	}
}
