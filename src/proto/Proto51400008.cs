/*
 * A reward reply holding an activity index plus the list of ProtoPairObj reward entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 领取活动奖励返回
	[ProtoContract]
	public class Proto51400008
	{
		[ProtoMember(1)]
		public int act_index;
		[ProtoMember(2)]
		public List<ProtoPairObj> reward_info = new List<ProtoPairObj>();
	}
}
