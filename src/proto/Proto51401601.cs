/*
 * A compound list holding an int shop_type and the ProtoCompoundItem entries for it.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 合成列表(回复):合成类型与可合成的物品
	[ProtoContract]
	public class Proto51401601
	{
		[ProtoMember(1)]
		public int shop_type;
		[ProtoMember(2)]
		public List<ProtoCompoundItem> item_list = new List<ProtoCompoundItem>();
	}
}
