/*
 * Nearby players reply; friend_list reads as empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 附近玩家返回
	[ProtoContract]
	public class Proto50100172
	{
		[ProtoMember(1)]
		public List<ProtoFriend> friend_list = new List<ProtoFriend>();
	}
}
