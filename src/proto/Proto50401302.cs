/*
 * Three int counters, floor, kill_amount and exploit, each zero when omitted from the payload.
 */
using ProtoBuf;

namespace Proto
{
	// 巅峰战场:基本信息返回(当前层、击杀、功勋)
	[ProtoContract]
	public class Proto50401302
	{
		[ProtoMember(1)]
		public int floor;
		[ProtoMember(2)]
		public int kill_amount;
		[ProtoMember(3)]
		public int exploit;
	}
}
