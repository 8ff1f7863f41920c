/*
 * Protobuf message for one reward item, with fields tagged 1 to 5.
 */
using ProtoBuf;

namespace Proto
{
	// 奖励物品
	[ProtoContract]
	public class TipsItem
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int amount;
		[ProtoMember(3)]
		public int extra_1;
		[ProtoMember(4)]
		public int vip_type;
		[ProtoMember(5)]
		public int is_special;
	}
}
