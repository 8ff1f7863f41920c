/*
 * Protobuf record of how many of one league shop item were bought.
 */
using ProtoBuf;

namespace Proto
{
	// 帮派商店物品的已购数量
	[ProtoContract]
	public class ProtoLeagueShop
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int buy_num;
	}
}
