/*
 * Skill upgrade reply: the skill, its new level and the savvy left.
 */
using ProtoBuf;

namespace Proto
{
	// 升级技能返回：技能的新等级与剩下的悟性
	[ProtoContract]
	public class Proto50400711
	{
		[ProtoMember(1)]
		public int skill_id;
		[ProtoMember(2)]
		public int skill_level;
		[ProtoMember(3)]
		public int savvy;
	}
}
