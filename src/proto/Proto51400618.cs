/*
 * An item_id plus one ProtoEquipPolishStruct extras_attr, which is null if absent.
 */
using ProtoBuf;

namespace Proto
{
	// 淬炼(回复):得到的装备与它的极品属性
	[ProtoContract]
	public class Proto51400618
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public ProtoEquipPolishStruct extras_attr;
	}
}
