/*
 * Same layout as Proto10002: item_id and bind_status as ints, tags 1 and 2.
 */
using ProtoBuf;

namespace Proto
{
	// 炫耀的时装(炫耀类型 10003):物品id、绑定状态
	[ProtoContract]
	public class Proto10003
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int bind_status;
	}
}
