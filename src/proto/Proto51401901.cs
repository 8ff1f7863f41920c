/*
 * Wing info: the worn wing id, the skill id and its level, and the ProtoWing list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙羽信息(回复):穿着的仙羽、仙羽技能与等级、已激活的仙羽
	[ProtoContract]
	public class Proto51401901
	{
		/// <summary>
		/// Zero is also what an omitted curr_wing_id decodes to.
		/// </summary>
		[ProtoMember(1)]
		public int curr_wing_id;
		[ProtoMember(2)]
		public int wing_skill;
		[ProtoMember(3)]
		public int wing_skill_level;
		[ProtoMember(4)]
		public List<ProtoWing> wing_list = new List<ProtoWing>();
	}
}
