/*
 * Reply with the bet amounts offered for one promotion turn.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 竞猜下注额返回
	[ProtoContract]
	public class Proto50101526
	{
		[ProtoMember(1)]
		public int promot_turns;
		[ProtoMember(2)]
		public List<int> copper_list = new List<int>();			//可选的下注铜钱
	}
}
