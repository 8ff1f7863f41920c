/*
 * VIP card use or purchase request carrying one item id.
 */
using ProtoBuf;

namespace Proto
{
	// 使用(购买)vip卡
	[ProtoContract]
	public class Proto10100903
	{
		[ProtoMember(1)]
		public int item_id;
	}
}
