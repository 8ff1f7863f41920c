/*
 * Warehouse contents reply: the open slot count and the items, with item_list reading empty when
 * absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仓库物品(回复):开启的格子数与每格的物品
	[ProtoContract]
	public class Proto50100311
	{
		[ProtoMember(1)]
		public int open_count;
		[ProtoMember(2)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
