/*
 * VIP gift claim request naming the VIP tier in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 领取vip礼包
	[ProtoContract]
	public class Proto10100902
	{
		[ProtoMember(1)]
		public int vip_type;
	}
}
