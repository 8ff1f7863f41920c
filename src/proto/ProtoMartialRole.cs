/*
 * Protobuf record for one side of a duel: role id, name, sex, power, career and level;
 * Proto80400337 holds two of these.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库对决的一方
	[ProtoContract]
	public class ProtoMartialRole
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name = "";
		[ProtoMember(3)]
		public int role_sex;
		[ProtoMember(4)]
		public int role_force;
		[ProtoMember(5)]
		public int role_career;
		[ProtoMember(6)]
		public int role_level;
	}
}
