using ProtoBuf;

namespace Proto
{
	// 装备附加信息:极品(额外)洗练属性
	[ProtoContract]
	public class ProtoEquip
	{
		[ProtoMember(1)]
		public ProtoEquipPolishStruct extras_attr;
	}
}
