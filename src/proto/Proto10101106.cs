/*
 * Direct fashion purchase request naming the item id to buy.
 */
using ProtoBuf;

namespace Proto
{
	// 直接购买时装
	[ProtoContract]
	public class Proto10101106
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
