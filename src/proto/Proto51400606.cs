/*
 * An item_id plus a single ProtoEquipPolishStruct, which is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 保存洗练(回复):保存后的当前属性
	[ProtoContract]
	public class Proto51400606
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public ProtoEquipPolishStruct info;
	}
}
