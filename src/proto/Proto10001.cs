/*
 * Protobuf message of eight fields. Tags 3 and 4 are nested polish messages that default to null,
 * while the jewel lists at tags 6 and 7 start empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 炫耀的装备(炫耀类型 10001):物品id、绑定状态,及装备附加信息(极品与洗练属性、强化等级、宝石、幸运值)
	[ProtoContract]
	public class Proto10001
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int bind_status;
		[ProtoMember(3)]
		public ProtoEquipPolishStruct extras_attr;
		[ProtoMember(4)]
		public ProtoEquipBasePolish base_polish;
		[ProtoMember(5)]
		public int refine_level;
		[ProtoMember(6)]
		public List<ProtoPairObj> jewel_lists = new List<ProtoPairObj>();
		[ProtoMember(7)]
		public List<ProtoPairObj> special_jewels = new List<ProtoPairObj>();
		[ProtoMember(8)]
		public int luck_value;
	}
}
