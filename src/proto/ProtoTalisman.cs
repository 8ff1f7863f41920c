/*
 * Protobuf record for one talisman: id and state, then two parallel groups of level, grade, star
 * and value in tags 3-6 and tags 7-10, and a skill level.
 */
using ProtoBuf;

namespace Proto
{
	// 一件法宝:激活状态(0未激活 1激活 2可激活)、强化与升品的等级/阶/星/经验、技能等级
	[ProtoContract]
	public class ProtoTalisman
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int state;
		[ProtoMember(3)]
		public int rank_lvl;
		[ProtoMember(4)]
		public int rank_grade;
		[ProtoMember(5)]
		public int rank_star;
		[ProtoMember(6)]
		public int rank_value;
		[ProtoMember(7)]
		public int quality_lvl;
		[ProtoMember(8)]
		public int quality_grade;
		[ProtoMember(9)]
		public int quality_star;
		[ProtoMember(10)]
		public int quality_value;
		[ProtoMember(11)]
		public int skill_lvl;
	}
}
