/*
 * Bet request: round, backed team id and the copper stake.
 */
using ProtoBuf;

namespace Proto
{
	// 竞猜下注
	[ProtoContract]
	public class Proto10101527
	{
		[ProtoMember(1)]
		public int promot_turns;
		[ProtoMember(2)]
		public long team_id;
		[ProtoMember(3)]
		public int copper;
	}
}
