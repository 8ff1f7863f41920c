/*
 * Protobuf record for an arena opponent: role id, name, career, sex, level, rank and fighting
 * power. The name has no initializer, so it stays null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 竞技场上的对手
	[ProtoContract]
	public class ProtoAreaRole
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string name;
		[ProtoMember(3)]
		public int career;
		[ProtoMember(4)]
		public int sex;
		[ProtoMember(5)]
		public int lvl;
		[ProtoMember(6)]
		public int rank;		//名次
		[ProtoMember(7)]
		public int fighting;		//战力
	}
}
