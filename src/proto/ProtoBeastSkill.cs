/*
 * Protobuf record for one pet skill: id, level and a transform value.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物技能:技能id、等级与守护时的属性转化率
	[ProtoContract]
	public class ProtoBeastSkill
	{
		[ProtoMember(1)]
		public int skill_id;
		[ProtoMember(2)]
		public int skill_level;
		[ProtoMember(3)]
		public int transform;
	}
}
