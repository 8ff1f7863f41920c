/*
 * Protobuf message listing the items now in the other party's trade slots; the list starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 推送:对方的交易栏(放入后)
	[ProtoContract]
	public class Proto80400246
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
