/*
 * Protobuf record of a craftable item: its bind status and a list of required materials as
 * ProtoPairObj entries, starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 可合成的物品:物品id、绑定、需要的材料(物品id, 数量)
	[ProtoContract]
	public class ProtoCompoundItem
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int bind_status;
		[ProtoMember(3)]
		public List<ProtoPairObj> need_item = new List<ProtoPairObj>();
	}
}
