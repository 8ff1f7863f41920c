/*
 * Carries one int, draw_day, which defaults to zero when omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 七天登录奖励已领:第几天
	[ProtoContract]
	public class Proto51400118
	{
		[ProtoMember(1)]
		public int draw_day;
	}
}
