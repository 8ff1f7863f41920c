/*
 * Request to wear the fashion tied to one VIP type.
 */
using ProtoBuf;

namespace Proto
{
	// 使用vip时装
	[ProtoContract]
	public class Proto10100904
	{
		[ProtoMember(1)]
		public int vip_type;
	}
}
