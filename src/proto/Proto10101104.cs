/*
 * Unequip-title request with the same single id field as equipping.
 */
using ProtoBuf;

namespace Proto
{
	// 卸下称号
	[ProtoContract]
	public class Proto10101104
	{
		[ProtoMember(1)]
		public int id;
	}
}
