/*
 * Protobuf polish state for one piece of equipment: a progress value, the current attribute set, a
 * single unsaved result, and a list of batch results. The list starts empty; the other three
 * references may be null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 装备洗练:进度(幸运值)、当前属性、未保存的单次与批量洗练属性
	[ProtoContract]
	public class ProtoEquipBasePolish
	{
		[ProtoMember(1)]
		public int process_value;
		[ProtoMember(2)]
		public ProtoEquipPolishStruct cur_polish_info;
		[ProtoMember(3)]
		public ProtoEquipPolishStruct single_polish_info;
		[ProtoMember(4)]
		public List<ProtoEquipPolishStruct> batch_polish_info = new List<ProtoEquipPolishStruct>();
	}
}
