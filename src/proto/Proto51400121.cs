/*
 * A gift reply with the has_award flag, a ProtoItem list and a separate weapon item that may be
 * null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 首充礼包:能否领取(0不能 1能)、礼包物品(第一件是装备)、展示的武器(index 为强化等级)
	[ProtoContract]
	public class Proto51400121
	{
		[ProtoMember(1)]
		public int has_award;
		[ProtoMember(2)]
		public List<ProtoItem> award = new List<ProtoItem>();
		[ProtoMember(3)]
		public ProtoItem weapon;
	}
}
