/*
 * Reply listing friends who can be invited, one teamer per repeated field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 可邀请入队的好友
	[ProtoContract]
	public class Proto50100413
	{
		[ProtoMember(1)]
		public List<ProtoTeamer> teamers = new List<ProtoTeamer>();
	}
}
