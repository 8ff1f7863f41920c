/*
 * Pick request; skill_index selects one of the copied books.
 */
using ProtoBuf;

namespace Proto
{
	// 选择抄出的技能书
	[ProtoContract]
	public class Proto11400511
	{
		[ProtoMember(1)]
		public int skill_index;
	}
}
