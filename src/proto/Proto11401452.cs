/*
 * Level reward claim naming the level whose reward is taken.
 */
using ProtoBuf;

namespace Proto
{
	// 领取等级奖励:等级
	[ProtoContract]
	public class Proto11401452
	{
		[ProtoMember(1)]
		public int level;
	}
}
