/*
 * Exchange request: shop type, item id and count in fields 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 帮派商店兑换
	[ProtoContract]
	public class Proto10100641
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int count;
	}
}
