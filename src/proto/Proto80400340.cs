/*
 * Protobuf message with current and maximum health and mana for both sides of a duel. Tags 1-4
 * hold the first side and tags 5-8 hold the second, in the same order.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库对决双方血蓝
	[ProtoContract]
	public class Proto80400340
	{
		[ProtoMember(1)]
		public int first_cur_blood;
		[ProtoMember(2)]
		public int first_total_blood;
		[ProtoMember(3)]
		public int first_cur_magic;
		[ProtoMember(4)]
		public int first_total_magic;
		[ProtoMember(5)]
		public int second_cur_blood;
		[ProtoMember(6)]
		public int second_total_blood;
		[ProtoMember(7)]
		public int second_cur_magic;
		[ProtoMember(8)]
		public int second_total_magic;
	}
}
