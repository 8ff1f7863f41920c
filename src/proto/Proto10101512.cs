/*
 * Join request naming the target team by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 申请加入战队
	[ProtoContract]
	public class Proto10101512
	{
		[ProtoMember(1)]
		public long team_id;
	}
}
