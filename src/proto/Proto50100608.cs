/*
 * League log reply: one page of entries with its index and the total page count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙盟日志返回
	[ProtoContract]
	public class Proto50100608
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoLeagueLog> log_set = new List<ProtoLeagueLog>();
	}
}
