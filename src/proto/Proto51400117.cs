/*
 * Login reward state: a day count, two int day lists and a list of TipsItem rewards.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 七天登录奖励:登录天数、已领天数、奖品(每天5个)、已领VIP奖励的天数
	[ProtoContract]
	public class Proto51400117
	{
		[ProtoMember(1)]
		public int login_days;
		/// <summary>
		/// draw_days and draw_vips are independent lists, and nothing here keeps a day out of
		/// either one.
		/// </summary>
		[ProtoMember(2)]
		public List<int> draw_days = new List<int>();
		[ProtoMember(3)]
		public List<TipsItem> login_reward = new List<TipsItem>();
		[ProtoMember(4)]
		public List<int> draw_vips = new List<int>();
	}
}
