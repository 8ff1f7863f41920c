/*
 * Login reward claim naming which day's reward through draw_day.
 */
using ProtoBuf;

namespace Proto
{
	// 领取七天登录奖励:第几天
	[ProtoContract]
	public class Proto11400118
	{
		[ProtoMember(1)]
		public int draw_day;
	}
}
