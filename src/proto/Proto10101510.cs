/*
 * Team detail request keyed by a 64-bit team id.
 */
using ProtoBuf;

namespace Proto
{
	// 战队详情
	[ProtoContract]
	public class Proto10101510
	{
		[ProtoMember(1)]
		public long team_id;
	}
}
