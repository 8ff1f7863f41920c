/*
 * Skill upgrade or learn request naming the skill id.
 */
using ProtoBuf;

namespace Proto
{
	// 升级(学习)技能
	[ProtoContract]
	public class Proto10400711
	{
		[ProtoMember(1)]
		public int skill_id;
	}
}
