/*
 * Protobuf record that locates an item by package type and slot index.
 */
using ProtoBuf;

namespace Proto
{
	// 背包里的一件物品:物品id、背包类型、格子
	[ProtoContract]
	public class ProtoPackageItem
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public int pkg_type;
		[ProtoMember(3)]
		public int pkg_index;
	}
}
