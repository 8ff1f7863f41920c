/*
 * One learned skill: its skill_id and skill_level, as fields 1 and 2.
 */
using ProtoBuf;

namespace Proto
{
	// 学会的一个技能
	[ProtoContract]
	public class ProtoSkill
	{
		[ProtoMember(1)]
		public int skill_id;
		[ProtoMember(2)]
		public int skill_level;
	}
}
