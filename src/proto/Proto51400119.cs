/*
 * Two int flags, reward_flag and draw_flag, each zero if absent.
 */
using ProtoBuf;

namespace Proto
{
	// 有没有七天登录奖励:reward_flag 1有活动,draw_flag 1有可领
	[ProtoContract]
	public class Proto51400119
	{
		[ProtoMember(1)]
		public int reward_flag;
		[ProtoMember(2)]
		public int draw_flag;
	}
}
