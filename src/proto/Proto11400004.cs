/*
 * Fund purchase request; type picks the weekly or monthly fund.
 */
using ProtoBuf;

namespace Proto
{
	// 购买基金:基金类型(0周 1月)
	[ProtoContract]
	public class Proto11400004
	{
		[ProtoMember(1)]
		public int type;
	}
}
