/*
 * League battle info reply: one page of leagues with its index and total page count, plus the
 * player's own league.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 天地宝库帮派对战信息返回
	[ProtoContract]
	public class Proto50400307
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoMarLeague> league_set = new List<ProtoMarLeague>();
		/// <summary>
		/// self_league has no initializer, so it is null when absent; check before use.
		/// </summary>
		[ProtoMember(4)]
		public ProtoMarLeague self_league;
	}
}
