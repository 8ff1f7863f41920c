/*
 * A draw reply holding an int type plus the ProtoItem list of items obtained.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 开宝箱(回复):抽的类型与开出的物品
	[ProtoContract]
	public class Proto51400903
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
