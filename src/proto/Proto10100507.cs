/*
 * Request message carrying only the item id, as protobuf field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 获取上次拍卖价格
	[ProtoContract]
	public class Proto10100507
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
