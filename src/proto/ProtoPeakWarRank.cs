/*
 * Protobuf entry in a battlefield ranking: rank, role id, name, kills, floor and exploit points.
 */
using ProtoBuf;

namespace Proto
{
	// 巅峰战场排名:名次、玩家、击杀、层数、功勋
	[ProtoContract]
	public class ProtoPeakWarRank
	{
		[ProtoMember(1)]
		public int rank;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string role_name;
		[ProtoMember(4)]
		public int kill_amount;
		[ProtoMember(5)]
		public int floor;
		[ProtoMember(6)]
		public int exploit;
	}
}
