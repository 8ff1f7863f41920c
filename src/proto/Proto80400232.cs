/*
 * Protobuf message carrying a list of dropped items; the list starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 死亡掉落
	[ProtoContract]
	public class Proto80400232
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
