/*
 * Donation allowance reply: copper and gold left to donate, each beside its total.
 */
using ProtoBuf;

namespace Proto
{
	// 今日还可捐献返回
	[ProtoContract]
	public class Proto50100619
	{
		[ProtoMember(1)]
		public int copper_left;
		[ProtoMember(2)]
		public int gold_left;
		[ProtoMember(3)]
		public int copper_total;
		[ProtoMember(4)]
		public int gold_total;
	}
}
