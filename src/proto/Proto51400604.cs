/*
 * A single int aim_item_id, which is zero when the field is absent.
 */
using ProtoBuf;

namespace Proto
{
	// 装备升级(回复):升级后的装备id
	[ProtoContract]
	public class Proto51400604
	{
		[ProtoMember(1)]
		public int aim_item_id;
	}
}
