/*
 * Kick request naming the member to remove by role id.
 */
using ProtoBuf;

namespace Proto
{
	// 踢出队员
	[ProtoContract]
	public class Proto10101514
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
