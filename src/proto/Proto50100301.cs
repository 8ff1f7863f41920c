/*
 * Reply with one pack's contents; pack_type tells which pack the count and items belong to, and
 * item_list reads empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 背包物品(回复):开启的格子数与每格的物品
	[ProtoContract]
	public class Proto50100301
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int open_count;
		[ProtoMember(3)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
