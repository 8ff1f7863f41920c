/*
 * League list reply: one page of leagues with its index and the total page count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙盟列表返回
	[ProtoContract]
	public class Proto50100602
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoLeagueItem> league_set = new List<ProtoLeagueItem>();
	}
}
