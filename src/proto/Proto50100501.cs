/*
 * Auction search reply. It gives sort_type, main_type and sub_type beside page_index and
 * total_page, plus the items on that page, with market_set reading empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 拍卖查询返回
	[ProtoContract]
	public class Proto50100501
	{
		[ProtoMember(1)]
		public int sort_type;
		[ProtoMember(2)]
		public int main_type;
		[ProtoMember(3)]
		public int sub_type;
		[ProtoMember(4)]
		public int page_index;
		[ProtoMember(5)]
		public int total_page;
		[ProtoMember(6)]
		public List<ProtoMarketItem> market_set = new List<ProtoMarketItem>();
	}
}
