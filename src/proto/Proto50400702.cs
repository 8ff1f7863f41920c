/*
 * Skill scheme reply; skill_list reads empty, not null, when absent.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Proto
{
	// 技能方案返回：快捷栏各格的技能id
	[ProtoContract]
	public class Proto50400702
	{
		[ProtoMember(1)]
		public List<int> skill_list = new List<int>();
	}
}
