/*
 * Protobuf record of one fashion item: id, owned flag, time left, price and shop type.
 */
using ProtoBuf;

namespace Proto
{
	// 一件时装:物品id、是否已拥有、剩余秒数(0 永久)、未拥有时的价格(元宝)与商城分类
	[ProtoContract]
	public class ProtoFashion
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int owned;
		[ProtoMember(3)]
		public int left_time;
		[ProtoMember(4)]
		public int price;
		[ProtoMember(5)]
		public int shop_type;
	}
}
