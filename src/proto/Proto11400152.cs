/*
 * Cost payload: item costs plus a money value; the list starts empty while money stays null until
 * assigned.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 界面消耗:材料与铜钱不够时要补的元宝
	[ProtoContract]
	public class Proto11400152
	{
		[ProtoMember(1)]
		public List<ProtoItem> item_list = new List<ProtoItem>();
		[ProtoMember(2)]
		public ProtoMoney money;
	}
}
