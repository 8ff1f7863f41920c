/*
 * Protobuf record for one polish attribute: type, color, current and maximum value, and a lock
 * index.
 */
using ProtoBuf;

namespace Proto
{
	// 一条洗练属性:属性类型、品质、当前值、锁定序号
	[ProtoContract]
	public class ProtoEquipPolishAttrInfo
	{
		[ProtoMember(1)]
		public int attr_type;
		[ProtoMember(2)]
		public int color;
		[ProtoMember(3)]
		public int cur_value;
		[ProtoMember(4)]
		public int lock_index;
		[ProtoMember(5)]
		public int max_value;
	}
}
