/*
 * Invite request; the invitee is named by role name, not id.
 */
using ProtoBuf;

namespace Proto
{
	// 邀请玩家入队
	[ProtoContract]
	public class Proto10101517
	{
		[ProtoMember(1)]
		public string role_name;
	}
}
