/*
 * Protobuf record for one suit: color, level, type, pieces worn, active flag, higher-tier flag and
 * minimum-level flag.
 */
using ProtoBuf;

namespace Proto
{
	// 套装:品质、等阶、套装属性类型、身上同套件数、是否激活、更高阶是否已成套、是否按最低等阶算
	[ProtoContract]
	public class ProtoSuit
	{
		[ProtoMember(1)]
		public int color;
		[ProtoMember(2)]
		public int level;
		[ProtoMember(3)]
		public int suit_type;
		[ProtoMember(4)]
		public int count;
		[ProtoMember(5)]
		public int is_active;
		[ProtoMember(6)]
		public int upper_is_suit;
		[ProtoMember(7)]
		public int is_min_level;
	}
}
