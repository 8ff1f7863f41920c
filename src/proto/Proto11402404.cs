/*
 * Withdraw request; here pack_index is a trade-bar slot, not a bag slot.
 */
using ProtoBuf;

namespace Proto
{
	// 取回交易物品
	[ProtoContract]
	public class Proto11402404
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pack_index;			//交易栏格子
		[ProtoMember(3)]
		public int item_amount;
	}
}
