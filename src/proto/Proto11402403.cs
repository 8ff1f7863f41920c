/*
 * Add-item request: item id, bag slot and the quantity to place in trade.
 */
using ProtoBuf;

namespace Proto
{
	// 放入交易物品
	[ProtoContract]
	public class Proto11402403
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pack_index;			//背包格子
		[ProtoMember(3)]
		public int item_amount;
	}
}
