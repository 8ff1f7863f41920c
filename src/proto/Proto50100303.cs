/*
 * Reply after opening pack slots, giving the pack and its new slot count.
 */
using ProtoBuf;

namespace Proto
{
	// 开启背包格子(回复):开启后的格子数
	[ProtoContract]
	public class Proto50100303
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int open_count;
	}
}
