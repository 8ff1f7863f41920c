/*
 * League guard ranking reply: one page of ranks with its index and the total page count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙盟守护排行返回
	[ProtoContract]
	public class Proto50400315
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoProtectRank> rank_set = new List<ProtoProtectRank>();
	}
}
