/*
 * Sweep reward reply; item_list reads empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 扫荡得到的物品
	[ProtoContract]
	public class Proto50400905
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
