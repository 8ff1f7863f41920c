/*
 * Book synthesis request: target book id plus material ids, in a list starting empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 宠物技能书合成:要合成的技能书与放入的材料书
	[ProtoContract]
	public class Proto11400512
	{
		[ProtoMember(1)]
		public int skill_book_id;
		[ProtoMember(2)]
		public List<int> material_id = new List<int>();
	}
}
