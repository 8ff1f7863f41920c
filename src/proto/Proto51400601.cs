/*
 * Intensify info: a progress value, gold and copper costs, material pairs and two gold totals.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 强化信息(回复):强化进度、消耗的元宝/银币、材料(物品id, 数量)、自动购买需补的元宝
	[ProtoContract]
	public class Proto51400601
	{
		[ProtoMember(1)]
		public int intensify_value;
		[ProtoMember(2)]
		public int cost_gold;
		[ProtoMember(3)]
		public int cost_copper;
		/// <summary>
		/// Each ProtoPairObj is one material entry; an empty list means that none were sent.
		/// </summary>
		[ProtoMember(4)]
		public List<ProtoPairObj> cost_item = new List<ProtoPairObj>();
		[ProtoMember(5)]
		public int cost_copper_to_gold;
		[ProtoMember(6)]
		public int all_gold;
	}
}
