/*
 * An item_id with a nested ProtoEquipBasePolish, which is null if not sent.
 */
using ProtoBuf;

namespace Proto
{
	// 洗练信息(回复):装备的洗练属性
	[ProtoContract]
	public class Proto51400607
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public ProtoEquipBasePolish base_polish;
	}
}
