/*
 * Reply to an invitation: team id plus an accept or reject code.
 */
using ProtoBuf;

namespace Proto
{
	// 回应入队邀请
	[ProtoContract]
	public class Proto10101518
	{
		[ProtoMember(1)]
		public long team_id;
		[ProtoMember(2)]
		public int type;			//1 同意 2 拒绝
	}
}
