/*
 * A single list of ProtoItem entries, initialized empty before deserialization.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 身上穿着的坐骑装备(回复):1-4号位的装备
	[ProtoContract]
	public class Proto51400101
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
