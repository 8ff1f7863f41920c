/*
 * Wheel info request; type selects which wheel to describe.
 */
using ProtoBuf;

namespace Proto
{
	// 幸运转盘信息请求:转盘类型(0购买 1充值)
	[ProtoContract]
	public class Proto10101801
	{
		[ProtoMember(1)]
		public int type;
	}
}
