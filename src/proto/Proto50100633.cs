/*
 * Reply listing other leagues that can be entered: one page with its index and the total page
 * count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙盟列表（可进入的其他仙盟）返回
	[ProtoContract]
	public class Proto50100633
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoLeagueItem> league_set = new List<ProtoLeagueItem>();
	}
}
