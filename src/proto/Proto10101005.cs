/*
 * Challenge request naming the opponent by a 64-bit role id.
 */
using ProtoBuf;

namespace Proto
{
	// 挑战对手
	[ProtoContract]
	public class Proto10101005
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
