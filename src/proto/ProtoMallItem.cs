/*
 * Protobuf record for one mall product: shop, slot index, item id, tag list, currency, three
 * prices, limit type, per-player and server-wide limits, and the amount left.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 商城里的一件商品
	[ProtoContract]
	public class ProtoMallItem
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public int index;
		[ProtoMember(3)]
		public int item_id;
		/// <summary>
		/// Starts empty, so a product with no tags decodes as an empty list.
		/// </summary>
		[ProtoMember(4)]
		public List<int> type_list = new List<int>();
		[ProtoMember(5)]
		public int money_type;
		[ProtoMember(6)]
		public int base_price;
		[ProtoMember(7)]
		public int cur_price;
		[ProtoMember(8)]
		public int vip_price;
		[ProtoMember(9)]
		public int limit_type;
		[ProtoMember(10)]
		public int person_limit_num;
		[ProtoMember(11)]
		public int server_limit_num;
		[ProtoMember(12)]
		public int left_num;
	}
}
