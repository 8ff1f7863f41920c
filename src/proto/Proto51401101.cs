/*
 * An achievement reply holding an int pro_value and a list of ProtoAchievement entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 成就信息:成就属性值、成就条目
	[ProtoContract]
	public class Proto51401101
	{
		[ProtoMember(1)]
		public int pro_value;
		[ProtoMember(2)]
		public List<ProtoAchievement> ach_list = new List<ProtoAchievement>();
	}
}
