/*
 * Flash sale reply: the event's remaining time and its item list, which reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 限时抢购:活动剩余时间与物品列表
	[ProtoContract]
	public class Proto50101301
	{
		[ProtoMember(1)]
		public int left_activity_tick;
		[ProtoMember(2)]
		public List<ProtoPanicItem> shop_list = new List<ProtoPanicItem>();
	}
}
