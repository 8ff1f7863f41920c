/*
 * Enemy list reply; friend_list reads as empty, not null, when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仇人列表返回
	[ProtoContract]
	public class Proto50100162
	{
		[ProtoMember(1)]
		public List<ProtoFriend> friend_list = new List<ProtoFriend>();
	}
}
