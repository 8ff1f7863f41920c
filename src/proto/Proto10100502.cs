/*
 * Protobuf message of six ints, tags 1 to 6: sale and money type, money amount, item slot and
 * count, and a broadcast field.
 */
using ProtoBuf;

namespace Proto
{
	// 拍卖上架
	[ProtoContract]
	public class Proto10100502
	{
		[ProtoMember(1)]
		public int sale_type;
		[ProtoMember(2)]
		public int money_type;
		[ProtoMember(3)]
		public int money_amount;
		[ProtoMember(4)]
		public int item_index;
		[ProtoMember(5)]
		public int item_amount;
		[ProtoMember(6)]
		public int send_brocast;
	}
}
