/*
 * Protobuf record for one league member: id, name, position, level, power, current and total
 * contribution, offline seconds and sex.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟成员
	[ProtoContract]
	public class ProtoLeagueMember
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name = "";
		[ProtoMember(3)]
		public int position;
		[ProtoMember(4)]
		public int role_lvl;
		[ProtoMember(5)]
		public int role_force;
		[ProtoMember(6)]
		public int cur_contri;
		[ProtoMember(7)]
		public int total_contri;
		[ProtoMember(8)]
		public int offline_time;			//离线秒数，0 为在线
		[ProtoMember(9)]
		public int role_sex;
	}
}
