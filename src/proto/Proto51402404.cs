/*
 * A single ProtoItem list under tag 1, which starts empty rather than null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 取回交易物品返回:我的交易栏
	[ProtoContract]
	public class Proto51402404
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
	}
}
