/*
 * Revive request: revive mode plus the item id it uses.
 */
using ProtoBuf;

namespace Proto
{
	// 复活
	[ProtoContract]
	public class Proto10200107
	{
		[ProtoMember(1)]
		public int relive_type;
		[ProtoMember(2)]
		public int item_id;
	}
}
