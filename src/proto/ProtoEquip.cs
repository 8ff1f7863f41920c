/*
 * Protobuf extra data for equipment: an extra polish attribute set, the base polish state, refine
 * level, two jewel lists as pairs, and a luck value. Both jewel lists start empty, and the two
 * nested objects are null when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 装备附加信息:极品(额外)洗练属性、洗练、强化等级、镶嵌的宝石、幸运值
	[ProtoContract]
	public class ProtoEquip
	{
		[ProtoMember(1)]
		public ProtoEquipPolishStruct extras_attr;
		[ProtoMember(2)]
		public ProtoEquipBasePolish base_polish;
		[ProtoMember(3)]
		public int refine_level;
		[ProtoMember(4)]
		public List<ProtoPairObj> jewel_lists = new List<ProtoPairObj>();
		[ProtoMember(5)]
		public List<ProtoPairObj> special_jewels = new List<ProtoPairObj>();
		[ProtoMember(6)]
		public int luck_value;
	}
}
