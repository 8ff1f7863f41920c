/*
 * Protobuf entry in a league ranking: rank, league id, leader and league names, power and score.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库帮派排行的一项
	[ProtoContract]
	public class ProtoMarLeague
	{
		[ProtoMember(1)]
		public int rank;
		[ProtoMember(2)]
		public long league_id;
		[ProtoMember(3)]
		public string leader_name = "";
		[ProtoMember(4)]
		public string league_name = "";
		[ProtoMember(5)]
		public int league_force;
		[ProtoMember(6)]
		public int league_score;
	}
}
