/*
 * Reply to a name search; friend stays null when absent, so check it.
 */
using ProtoBuf;

namespace Proto
{
	// 按名字查找玩家返回
	[ProtoContract]
	public class Proto50100167
	{
		[ProtoMember(1)]
		public ProtoFriend friend;
	}
}
