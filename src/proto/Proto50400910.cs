/*
 * Reply with the card-flip rewards after a dungeon, plus vip_multiple and is_script_compact.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 副本结束翻牌的奖励
	[ProtoContract]
	public class Proto50400910
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
		[ProtoMember(2)]
		public int vip_multiple;
		[ProtoMember(3)]
		public int is_script_compact;
	}
}
