/*
 * A list of skill book ids and an int lucky value, which is zero if omitted.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 抄写出的技能书与幸运值
	[ProtoContract]
	public class Proto51400510
	{
		[ProtoMember(1)]
		public List<int> skill_book_id = new List<int>();
		[ProtoMember(2)]
		public int lucky;
	}
}
