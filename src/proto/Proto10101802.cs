/*
 * Draw request; type1 picks the wheel and type2 the draw tier.
 */
using ProtoBuf;

namespace Proto
{
	// 幸运转盘抽奖:转盘类型、抽奖档(0抽1次 1抽10次 2抽50次)
	[ProtoContract]
	public class Proto10101802
	{
		[ProtoMember(1)]
		public int type1;
		[ProtoMember(2)]
		public int type2;
	}
}
