/*
 * Temper request: color and level values plus the placed package items, in a list starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 淬炼(请求):放入的装备的品质、等级与装备
	[ProtoContract]
	public class Proto11400618
	{
		[ProtoMember(1)]
		public int color;
		[ProtoMember(2)]
		public int level;
		[ProtoMember(3)]
		public List<ProtoPackageItem> item_list = new List<ProtoPackageItem>();
	}
}
