/*
 * Flower-giving request: recipient role id plus the flower item id.
 */
using ProtoBuf;

namespace Proto
{
	// 送花:对象与花
	[ProtoContract]
	public class Proto10101405
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int item_id;
	}
}
