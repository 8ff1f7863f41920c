/*
 * Same shape as Proto51400604: one int aim_item_id under tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 装备升橙(回复):升橙后的装备id
	[ProtoContract]
	public class Proto51400622
	{
		[ProtoMember(1)]
		public int aim_item_id;
	}
}
