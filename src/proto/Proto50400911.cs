/*
 * Reply after buying dungeon runs: the dungeon, runs left and buys left.
 */
using ProtoBuf;

namespace Proto
{
	// 买了副本次数
	[ProtoContract]
	public class Proto50400911
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public int left_times;
		[ProtoMember(3)]
		public int left_buy_times;
	}
}
