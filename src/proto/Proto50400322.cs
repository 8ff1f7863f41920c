/*
 * Faction cart ranking reply: one page of ranks with its index and total page count, plus the
 * event's remaining time.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 阵营商车排行返回
	[ProtoContract]
	public class Proto50400322
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public int left_time;			//活动剩余秒数，0 未开启
		[ProtoMember(4)]
		public List<ProtoLeagueRank> rank_set = new List<ProtoLeagueRank>();
	}
}
