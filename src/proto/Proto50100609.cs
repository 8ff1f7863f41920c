/*
 * Join request list reply: one page of applications with its index and the total page count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 入盟申请列表返回
	[ProtoContract]
	public class Proto50100609
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoLeagueApply> apply_set = new List<ProtoLeagueApply>();
	}
}
