/*
 * Protobuf message with a single int shop_type at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 商城商品列表
	[ProtoContract]
	public class Proto10100401
	{
		[ProtoMember(1)]
		public int shop_type;
	}
}
