/*
 * A single ProtoItem list, with the same layout as Proto51402404.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 放入交易物品返回:我的交易栏
	[ProtoContract]
	public class Proto51402403
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
