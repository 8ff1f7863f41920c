/*
 * Skill list reply: savvy, the skill id for each shortcut slot and the learned skills; both lists
 * read empty when absent.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
	// 技能列表返回：悟性、技能方案(快捷栏各格的技能id)、学会的技能
	[ProtoContract]
	public class Proto50400701
	{
		[ProtoMember(1)]
		public int savvy;
		[ProtoMember(2)]
		public List<int> scheme_skill_list = new List<int>();
		[ProtoMember(3)]
		public List<ProtoSkill> skill_list = new List<ProtoSkill>();
	}
}
