/*
 * Pickup request naming the dropped object by its 64-bit id.
 */
using ProtoBuf;

namespace Proto
{
	// 拾取掉落物
	[ProtoContract]
	public class Proto10200108
	{
		[ProtoMember(1)]
		public long id;
	}
}
