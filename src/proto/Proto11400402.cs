/*
 * Mount advance request with a single auto-buy flag.
 */
using ProtoBuf;

namespace Proto
{
	// 坐骑进阶:材料不足时是否用元宝补足(1 补足)
	[ProtoContract]
	public class Proto11400402
	{
		[ProtoMember(1)]
		public int auto_buy;
	}
}
