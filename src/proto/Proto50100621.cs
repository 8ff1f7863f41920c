/*
 * Reply after learning a league skill: the skill, its new level and contribution.
 */
using ProtoBuf;

namespace Proto
{
	// 学习仙盟技能返回
	[ProtoContract]
	public class Proto50100621
	{
		[ProtoMember(1)]
		public int skill_id;
		[ProtoMember(2)]
		public int skill_lvl;
		[ProtoMember(3)]
		public int contribution;
	}
}
