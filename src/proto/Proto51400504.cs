/*
 * Pairs a beast_id with one nested ProtoBeastSkill, which is null if absent.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物学会(或升级)的技能
	[ProtoContract]
	public class Proto51400504
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public ProtoBeastSkill skill;
	}
}
