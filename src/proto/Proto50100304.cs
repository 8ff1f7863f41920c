/*
 * Reply after sorting a pack: its type, its open slot count and the reordered items, which read as
 * empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 整理背包(回复):整理后的物品
	[ProtoContract]
	public class Proto50100304
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int open_count;
		[ProtoMember(3)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
