/*
 * Protobuf message with item_id and bind_status as ints, tags 1 and 2.
 */
using ProtoBuf;

namespace Proto
{
	// 炫耀的道具(炫耀类型 10002):物品id、绑定状态
	[ProtoContract]
	public class Proto10002
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int bind_status;
	}
}
