/*
 * Skill learning request naming one skill id in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 学习仙盟技能
	[ProtoContract]
	public class Proto10100621
	{
		[ProtoMember(1)]
		public int skill_id;
	}
}
