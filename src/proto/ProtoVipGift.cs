/*
 * Protobuf message for one VIP gift, its items and a received flag.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// vip礼包:vip类型、礼包里的物品、是否已领取
	[ProtoContract]
	public class ProtoVipGift
	{
		[ProtoMember(1)]
		public int vip_type;
		/// <summary>
		/// Starts as an empty list, not null.
		/// </summary>
		[ProtoMember(2)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
		[ProtoMember(3)]
		public int isHasGift;
	}
}
