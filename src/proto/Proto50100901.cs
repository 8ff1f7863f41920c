/*
 * VIP status reply: type, remaining time, gift flag, top-up amounts, the VIP gifts and the VIP
 * fashions bought.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// vip信息:vip类型、剩余时间、是否有礼包、升下一级还要充值的晶钻、已充值晶钻、各vip礼包、已购买的vip时装<道具id,vip类型>
	[ProtoContract]
	public class Proto50100901
	{
		[ProtoMember(1)]
		public int vip_type;
		[ProtoMember(2)]
		public int left_times;
		[ProtoMember(3)]
		public int is_have_gift;
		[ProtoMember(4)]
		public int need_gold;
		[ProtoMember(5)]
		public int gold;
		/// <summary>
		/// Both lists start empty, so a reply without gifts or fashions reads as empty lists, not
		/// null.
		/// </summary>
		[ProtoMember(6)]
		public List<ProtoVipGift> vip_gift = new List<ProtoVipGift>();
		[ProtoMember(7)]
		public List<ProtoPairObj> fashion_list = new List<ProtoPairObj>();
	}
}
