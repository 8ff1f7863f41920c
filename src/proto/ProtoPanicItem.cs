/*
 * Protobuf record for one flash-sale item: id, bind flag, stock left, original and sale prices,
 * and purchases left.
 */
using ProtoBuf;

namespace Proto
{
	// 限时抢购的一件物品:剩余数量、原价、抢购价、可购买次数
	[ProtoContract]
	public class ProtoPanicItem
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int item_bind;
		[ProtoMember(3)]
		public int left_amount;
		[ProtoMember(4)]
		public int org_price;
		[ProtoMember(5)]
		public int price;
		[ProtoMember(6)]
		public int left_buy_times;
	}
}
