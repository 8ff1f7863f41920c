/*
 * Request to make a fashion item permanent, keyed by item id.
 */
using ProtoBuf;

namespace Proto
{
	// 时装转为永久
	[ProtoContract]
	public class Proto10101107
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
