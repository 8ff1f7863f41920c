/*
 * Protobuf leaderboard entry: rank, previous rank, role id, name, the compared value, a related
 * object id and a kill count.
 */
using ProtoBuf;

namespace Proto
{
	// 排行榜上的一条记录
	[ProtoContract]
	public class ProtoRankRecord
	{
		[ProtoMember(1)]
		public int rank;			//名次
		[ProtoMember(2)]
		public int last_rank;		//上次名次，0 为新上榜
		[ProtoMember(3)]
		public long role_id;
		[ProtoMember(4)]
		public string name;
		[ProtoMember(5)]
		public int value;			//榜上比的数值(战力、等级……)
		[ProtoMember(6)]
		public long other_id;		//宠物/坐骑榜上的宠物或坐骑 id
		[ProtoMember(7)]
		public int kill;			//击杀数
	}
}
