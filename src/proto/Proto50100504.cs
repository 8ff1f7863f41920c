/*
 * My auctions reply: one page of items on sale, with its page index and the total page count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 我的拍卖返回
	[ProtoContract]
	public class Proto50100504
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int total_page;
		[ProtoMember(3)]
		public List<ProtoMarketItem> onsell_set = new List<ProtoMarketItem>();
	}
}
