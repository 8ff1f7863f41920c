/*
 * Dungeon revive reply: relive_n and item_num.
 */
using ProtoBuf;

namespace Proto
{
	// 副本复活信息
	[ProtoContract]
	public class Proto50400916
	{
		[ProtoMember(1)]
		public int relive_n;
		[ProtoMember(2)]
		public int item_num;
	}
}
