/*
 * Gift purchase request; the recipient is identified by name, not role id.
 */
using ProtoBuf;

namespace Proto
{
	// 商城购买赠送给好友:商城分类、物品id、数量、好友名字
	[ProtoContract]
	public class Proto10101601
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public int item_id;
		[ProtoMember(3)]
		public int item_amount;
		[ProtoMember(4)]
		public string role_name;
	}
}
