/*
 * Protobuf record for one auction listing: index, item id and amount, currency and price, time
 * left, and equipment data that is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 拍卖行里的一件物品
	[ProtoContract]
	public class ProtoMarketItem
	{
		[ProtoMember(1)]
		public int market_index;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int item_amount;
		[ProtoMember(4)]
		public int money_type;
		[ProtoMember(5)]
		public int money_amount;
		[ProtoMember(6)]
		public int left_time;
		[ProtoMember(7)]
		public ProtoEquip equip;
	}
}
