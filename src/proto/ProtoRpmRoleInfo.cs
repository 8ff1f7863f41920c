/*
 * Protobuf record of a helper who can be recruited: role id, name, level, career and power.
 */
using ProtoBuf;

namespace Proto
{
	// 可招募的助战角色
	[ProtoContract]
	public class ProtoRpmRoleInfo
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int level;
		[ProtoMember(4)]
		public int career;
		[ProtoMember(5)]
		public int force;
	}
}
