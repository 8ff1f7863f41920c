/*
 * Synthesis request: category, item id, payment method and amount, in fields 1 to 4.
 */
using ProtoBuf;

namespace Proto
{
	// 合成(请求):合成类型、物品、付费方式、数量
	[ProtoContract]
	public class Proto11401602
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int pay_type;
		[ProtoMember(4)]
		public int amount;
	}
}
