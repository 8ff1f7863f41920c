/*
 * Protobuf entry in a league list: rank, league index and name, level, power, leader name, member
 * count, and whether the viewer can apply.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟列表中的一个仙盟
	[ProtoContract]
	public class ProtoLeagueItem
	{
		[ProtoMember(1)]
		public int rank_index;
		[ProtoMember(2)]
		public int league_index;
		[ProtoMember(3)]
		public string league_name = "";
		[ProtoMember(4)]
		public int league_lvl;
		[ProtoMember(5)]
		public int league_force;
		[ProtoMember(6)]
		public string leader_name = "";
		[ProtoMember(7)]
		public int member_count;
		[ProtoMember(8)]
		public int apply_state;			//0 可申请，1 已申请，2 不可申请
	}
}
