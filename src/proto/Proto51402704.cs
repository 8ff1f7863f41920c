/*
 * Exchange info: the exp and copper cost per exchange, the yield, the balances, left_times and the
 * purchasable ProtoMallItem entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 修为兑换信息返回(11402704 无内容)
	[ProtoContract]
	public class Proto51402704
	{
		[ProtoMember(1)]
		public int need_exp;		//换一次要的经验
		[ProtoMember(2)]
		public int extra_exp;		//可换的经验
		[ProtoMember(3)]
		public int cultivation;		//当前修为
		[ProtoMember(4)]
		public int get_cultivation;		//换一次得的修为
		[ProtoMember(5)]
		public int copper;		//换一次要的铜钱
		[ProtoMember(6)]
		public int left_times;		//今天还可换的次数
		/// <summary>
		/// Item_list is capitalized unlike the other fields; protobuf-net binds members by tag, so
		/// the name has no effect on the wire.
		/// </summary>
		[ProtoMember(7)]
		public List<ProtoMallItem> Item_list = new List<ProtoMallItem>();		//可买的修为丹
		[ProtoMember(8)]
		public int gold;		//元宝
	}
}
