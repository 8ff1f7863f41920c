/*
 * Price query for a VIP card identified by its item id.
 */
using ProtoBuf;

namespace Proto
{
	// vip卡价格
	[ProtoContract]
	public class Proto10100905
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
