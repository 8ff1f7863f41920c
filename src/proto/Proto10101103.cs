/*
 * Equip-title request; the title is chosen by its integer id.
 */
using ProtoBuf;

namespace Proto
{
	// 使用称号
	[ProtoContract]
	public class Proto10101103
	{
		[ProtoMember(1)]
		public int id;
	}
}
