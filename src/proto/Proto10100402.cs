/*
 * Protobuf message of three ints, tags 1 to 3: shop, item and amount.
 */
using ProtoBuf;

namespace Proto
{
	// 商城购买
	[ProtoContract]
	public class Proto10100402
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int item_amount;
	}
}
