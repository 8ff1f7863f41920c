/*
 * Skill book request: the book item id and the target pet id.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物学习技能书
	[ProtoContract]
	public class Proto11400504
	{
		[ProtoMember(1)]
		public int item_id;
		[ProtoMember(2)]
		public long beast_id;
	}
}
