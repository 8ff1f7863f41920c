/*
 * Protobuf entry in a personal ranking: rank index, role id, role and league names, power and
 * fight score.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库个人排行的一项
	[ProtoContract]
	public class ProtoLMRole
	{
		[ProtoMember(1)]
		public int rank_index;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string role_name = "";
		[ProtoMember(4)]
		public string league_name = "";
		[ProtoMember(5)]
		public int role_force;
		[ProtoMember(6)]
		public int fight_score;
	}
}
