/*
 * The round, level, cultivation requirement and optional skill, followed by two blocks of ten
 * stats: the totals and the next-round gains.
 */
using ProtoBuf;

namespace Proto
{
	// 渡劫(转生)信息返回(11402701 无内容)
	[ProtoContract]
	public class Proto51402701
	{
		[ProtoMember(1)]
		public int round;		//已渡劫次数
		[ProtoMember(2)]
		public int level;		//当前等级
		[ProtoMember(3)]
		public int need_lvl;		//下次渡劫需要的等级
		/// <summary>
		/// Comparing this with cur_cultivation shows how much is still missing; nothing in this
		/// message performs that subtraction.
		/// </summary>
		[ProtoMember(4)]
		public int cultivation;		//下次渡劫需要的修为
		[ProtoMember(5)]
		public int cur_cultivation;		//当前修为
		[ProtoMember(6)]
		public int skill_id;		//渡劫技能,0 为没有
		[ProtoMember(7)]
		public int skill_lvl;
		/// <summary>
		/// Tags 8 to 17 hold the accumulated stats in a fixed order.
		/// </summary>
		[ProtoMember(8)]
		public int total_attack_low;		//已加的属性
		[ProtoMember(9)]
		public int total_attack;
		[ProtoMember(10)]
		public int total_defence_low;
		[ProtoMember(11)]
		public int total_defence;
		[ProtoMember(12)]
		public int total_crit;
		[ProtoMember(13)]
		public int total_toughness;
		[ProtoMember(14)]
		public int total_hit;
		[ProtoMember(15)]
		public int total_avoid;
		[ProtoMember(16)]
		public int total_magic;
		[ProtoMember(17)]
		public int total_health;
		/// <summary>
		/// Tags 18 to 27 repeat the same ten-stat order, so each cur_ field pairs with the total_
		/// field ten tags earlier, for example cur_crit (22) with total_crit (12).
		/// </summary>
		[ProtoMember(18)]
		public int cur_attack_low;		//下次渡劫加的属性
		[ProtoMember(19)]
		public int cur_attack;
		[ProtoMember(20)]
		public int cur_defence_low;
		[ProtoMember(21)]
		public int cur_defence;
		[ProtoMember(22)]
		public int cur_crit;
		[ProtoMember(23)]
		public int cur_toughness;
		[ProtoMember(24)]
		public int cur_hit;
		[ProtoMember(25)]
		public int cur_avoid;
		[ProtoMember(26)]
		public int cur_magic;
		[ProtoMember(27)]
		public int cur_health;
	}
}
