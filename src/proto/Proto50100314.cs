/*
 * Reply after sorting the warehouse, with the slot count and reordered items; item_list reads
 * empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 整理仓库(回复):整理后的物品
	[ProtoContract]
	public class Proto50100314
	{
		[ProtoMember(1)]
		public int open_count;
		[ProtoMember(2)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
