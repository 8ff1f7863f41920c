/*
 * Reward claim: activity index, reward index and how many rewards to take.
 */
using ProtoBuf;

namespace Proto
{
	// 领取活动奖励
	[ProtoContract]
	public class Proto11400008
	{
		[ProtoMember(1)]
		public int act_index;
		[ProtoMember(2)]
		public int reward_index;
		[ProtoMember(3)]
		public int reward_count;
	}
}
