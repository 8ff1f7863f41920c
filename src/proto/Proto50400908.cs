/*
 * Dungeon run price reply: cost and max_num.
 */
using ProtoBuf;

namespace Proto
{
	// 副本次数的价格
	[ProtoContract]
	public class Proto50400908
	{
		[ProtoMember(1)]
		public int cost;
		[ProtoMember(2)]
		public int max_num;
	}
}
