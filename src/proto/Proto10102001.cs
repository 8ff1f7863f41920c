/*
 * Chat show-off request locating the item by bag type and slot index.
 */
using ProtoBuf;

namespace Proto
{
	// 在聊天频道炫耀物品:频道、私聊对象、物品id、所在背包与格子、炫耀类型(10001装备 10002道具 10003时装)
	[ProtoContract]
	public class Proto10102001
	{
		[ProtoMember(1)]
		public int channel;
		/// <summary>
		/// Recipient role when the channel is private chat.
		/// </summary>
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public int goods_id;
		[ProtoMember(4)]
		public int pack_type;
		[ProtoMember(5)]
		public int index;
		[ProtoMember(6)]
		public int type;
	}
}
