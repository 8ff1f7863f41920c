/*
 * Query for the betting totals in one promotion round.
 */
using ProtoBuf;

namespace Proto
{
	// 竞猜下注额
	[ProtoContract]
	public class Proto10101526
	{
		[ProtoMember(1)]
		public int promot_turns;
	}
}
