/*
 * Captain transfer request naming the new captain by role id.
 */
using ProtoBuf;

namespace Proto
{
	// 转让队长
	[ProtoContract]
	public class Proto10101515
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
