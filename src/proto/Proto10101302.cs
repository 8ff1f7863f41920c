/*
 * Flash sale purchase: item id and amount in fields 1 and 2.
 */
using ProtoBuf;

namespace Proto
{
	// 限时抢购:购买
	[ProtoContract]
	public class Proto10101302
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int amount;
	}
}
