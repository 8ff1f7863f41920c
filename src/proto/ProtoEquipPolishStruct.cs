/*
 * Protobuf wrapper for a group of polish attributes, held in a list that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 装备洗练属性组
	[ProtoContract]
	public class ProtoEquipPolishStruct
	{
		[ProtoMember(1)]
		public List<ProtoEquipPolishAttrInfo> equip_polish_info = new List<ProtoEquipPolishAttrInfo>();
	}
}
