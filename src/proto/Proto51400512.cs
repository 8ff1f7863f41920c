/*
 * A single int skill_book_id, which is zero when the sender omits it.
 */
using ProtoBuf;

namespace Proto
{
	// 合成出的技能书
	[ProtoContract]
	public class Proto51400512
	{
		[ProtoMember(1)]
		public int skill_book_id;
	}
}
