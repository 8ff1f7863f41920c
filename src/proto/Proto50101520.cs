/*
 * My battle record reply: the knockout flag and exploit entries, which read empty when absent.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 我的战绩返回
	[ProtoContract]
	public class Proto50101520
	{
		[ProtoMember(1)]
		public int is_knockout;			//1 已被淘汰
		[ProtoMember(2)]
		public List<ProtoMilitaryExploits> military_exploits_list = new List<ProtoMilitaryExploits>();
	}
}
