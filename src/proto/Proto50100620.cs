/*
 * League skills reply with each learned level and the current contribution; skill_set reads empty
 * when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 仙盟技能返回
	[ProtoContract]
	public class Proto50100620
	{
		[ProtoMember(1)]
		public List<ProtoPairObj> skill_set = new List<ProtoPairObj>();			//技能 id -> 已学等级
		[ProtoMember(2)]
		public int contribution;
	}
}
