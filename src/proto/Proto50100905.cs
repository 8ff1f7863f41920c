/*
 * VIP card price reply: item id, VIP type and price.
 */
using ProtoBuf;

namespace Proto
{
	// vip卡价格返回:道具id、vip类型、价格(晶钻)
	[ProtoContract]
	public class Proto50100905
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int vip_type;
		[ProtoMember(3)]
		public int price;
	}
}
