/*
 * A single list of ProtoLvlReward entries under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 等级奖励列表
	[ProtoContract]
	public class Proto51401451
	{
		[ProtoMember(1)]
		public List<ProtoLvlReward> rewards_info = new List<ProtoLvlReward>();
	}
}
