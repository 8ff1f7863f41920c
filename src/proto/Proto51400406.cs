/*
 * An illusion reply with a level and exp, two ids and the full list of illusions.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 坐骑幻化信息(回复):幻化等级与经验、使用中的幻化(0:没有)、第一次得到的幻化(0:没有)、全部幻化
	[ProtoContract]
	public class Proto51400406
	{
		[ProtoMember(1)]
		public int curr_lvl;
		[ProtoMember(2)]
		public int curr_exp;
		/// <summary>
		/// id and first_id are bare ints, so an explicit zero and an omitted field decode
		/// identically and cannot be told apart.
		/// </summary>
		[ProtoMember(3)]
		public int id;
		[ProtoMember(4)]
		public int first_id;
		[ProtoMember(5)]
		public List<ProtoAIllusion> illusion_list = new List<ProtoAIllusion>();
	}
}
