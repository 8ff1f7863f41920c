using ProtoBuf;

namespace Proto
{
	// 宠物技能:技能id与等级
	[ProtoContract]
	public class ProtoBeastSkill
	{
		[ProtoMember(1)]
		public int skill_id;
		[ProtoMember(2)]
		public int skill_level;
	}
}
