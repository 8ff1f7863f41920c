/*
 * Protobuf message with the convoy ranking as a list of ProtoLeagueRank entries, starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 阵营商车结束时的排行
	[ProtoContract]
	public class Proto80400365
	{
		[ProtoMember(1)]
		public List<ProtoLeagueRank> rank_set = new List<ProtoLeagueRank>();
	}
}
