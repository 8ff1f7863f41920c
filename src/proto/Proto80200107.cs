/*
 * relive_time and relive_type ints, each zero if omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 角色死亡
	[ProtoContract]
	public class Proto80200107
	{
		[ProtoMember(1)]
		public int relive_time;
		[ProtoMember(2)]
		public int relive_type;
	}
}
