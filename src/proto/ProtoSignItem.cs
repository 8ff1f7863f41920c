/*
 * Protobuf record for one sign-in day: item id, amount, bind flag, VIP level and multiplier, and a
 * VIP level to prompt.
 */
using ProtoBuf;

namespace Proto
{
	// 签到的一天:物品、VIP加倍(vip_lvl 0为没有,count_num 倍数)、要提示充值的VIP类型(0为不提示)
	[ProtoContract]
	public class ProtoSignItem
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int amount;
		[ProtoMember(3)]
		public int bind;
		[ProtoMember(4)]
		public int vip_lvl;
		[ProtoMember(5)]
		public int count_num;
		[ProtoMember(6)]
		public int need_show_lvl;
	}
}
