/*
 * Protobuf record of one request to join: the applicant's id, name, level, career, sex, power and
 * VIP level, and an online flag held as a bool.
 */
using ProtoBuf;

namespace Proto
{
	// 入盟申请
	[ProtoContract]
	public class ProtoLeagueApply
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name = "";
		[ProtoMember(3)]
		public int role_lvl;
		[ProtoMember(4)]
		public int role_career;
		[ProtoMember(5)]
		public int role_sex;
		[ProtoMember(6)]
		public int role_force;
		[ProtoMember(7)]
		public int vip_lvl;
		[ProtoMember(8)]
		public bool online_flag;
	}
}
