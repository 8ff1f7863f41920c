/*
 * Notice reply: a title, content as separate lines, reward items and a status; both lists start
 * empty, not null.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 公告返回:标题、内容各行、奖励物品、奖励状态(0 已领,1 可领,其他 不可领)
	[ProtoContract]
	public class Proto50100011
	{
		[ProtoMember(1)]
		public string title;
		[ProtoMember(2)]
		public List<string> content = new List<string>();
		[ProtoMember(3)]
		public List<ProtoItem> goods = new List<ProtoItem>();
		[ProtoMember(4)]
		public int has_reward;
	}
}
