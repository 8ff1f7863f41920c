/*
 * Rescue request naming the target mover by its 64-bit id.
 */
using ProtoBuf;

namespace Proto
{
	// 镇魔塔救人
	[ProtoContract]
	public class Proto10400937
	{
		[ProtoMember(1)]
		public long mover_id;
	}
}
