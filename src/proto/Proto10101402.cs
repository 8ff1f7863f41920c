/*
 * Makeup wedding request with the same single type field as proposing.
 */
using ProtoBuf;

namespace Proto
{
	// 结婚:补办婚礼(婚礼类型 1-3)
	[ProtoContract]
	public class Proto10101402
	{
		[ProtoMember(1)]
		public int type;
	}
}
