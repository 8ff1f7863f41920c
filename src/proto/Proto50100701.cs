/*
 * Leaderboard reply for one rank_type and page, with that page's records and the player's own
 * record.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 排行榜列表返回
	[ProtoContract]
	public class Proto50100701
	{
		[ProtoMember(1)]
		public int rank_type;
		[ProtoMember(2)]
		public int page;
		[ProtoMember(3)]
		public List<ProtoRankRecord> rank_list = new List<ProtoRankRecord>();
		/// <summary>
		/// my_rank has no initializer, so it is null when the player is not on the board; test it
		/// before use.
		/// </summary>
		[ProtoMember(4)]
		public ProtoRankRecord my_rank;		//自己在这个榜上的记录，未上榜时没有
	}
}
