/*
 * shop_type, item_id and amount as three ints, each zero when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 合成(回复):合成类型、物品、数量
	[ProtoContract]
	public class Proto51401602
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int amount;
	}
}
