/*
 * Protobuf record for a team member: role id, name, level, power, career and VIP type.
 */
using ProtoBuf;

namespace Proto
{
	// 我的战队队员
	[ProtoContract]
	public class ProtoRoleInfo
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int role_level;
		[ProtoMember(4)]
		public int role_force;			//战力
		[ProtoMember(5)]
		public int role_career;
		[ProtoMember(6)]
		public int vip_type;
	}
}
