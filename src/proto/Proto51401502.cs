/*
 * Wraps one ProtoTalisman, which is null if absent from the payload.
 */
using ProtoBuf;

namespace Proto
{
	// 激活法宝返回:法宝的新状态
	[ProtoContract]
	public class Proto51401502
	{
		[ProtoMember(1)]
		public ProtoTalisman talisman;
	}
}
