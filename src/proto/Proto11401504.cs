/*
 * Upgrade request: the treasure id plus an auto-use flag.
 */
using ProtoBuf;

namespace Proto
{
	// 法宝升品:材料不足时是否用元宝补足(1是)
	[ProtoContract]
	public class Proto11401504
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int auto_use;
	}
}
