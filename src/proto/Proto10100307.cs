/*
 * Same three int fields and tags as Proto10100306.
 */
using ProtoBuf;

namespace Proto
{
	// 丢弃背包物品
	[ProtoContract]
	public class Proto10100307
	{
		[ProtoMember(1)]
		public int pack_type;
		[ProtoMember(2)]
		public int index;
		[ProtoMember(3)]
		public int count;
	}
}
