/*
 * League shop reply: the shop type, current contribution and the buy_set entries, which read empty
 * when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 帮派商店信息返回
	[ProtoContract]
	public class Proto50100640
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public int contribution;			//当前帮贡
		[ProtoMember(3)]
		public List<ProtoLeagueShop> buy_set = new List<ProtoLeagueShop>();
	}
}
