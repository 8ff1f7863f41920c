/*
 * Reply with the player's own league: name, level, exp, rank, leader, size, intro, recruit
 * cooldown, contribution and the auto-accept settings.
 */
using ProtoBuf;

namespace Proto
{
	// 我的仙盟信息返回
	[ProtoContract]
	public class Proto50100606
	{
		[ProtoMember(1)]
		public int league_index;
		/// <summary>
		/// The three string fields start as "", so an absent name, leader name or intro reads as
		/// empty, not null.
		/// </summary>
		[ProtoMember(2)]
		public string league_name = "";
		[ProtoMember(3)]
		public int league_lvl;
		[ProtoMember(4)]
		public int position;			//职位
		/// <summary>
		/// cur_exp is progress toward total_exp, for example 300 of 1000 fills 30 percent.
		/// </summary>
		[ProtoMember(5)]
		public int cur_exp;
		[ProtoMember(6)]
		public int total_exp;
		[ProtoMember(7)]
		public int rank_index;
		[ProtoMember(8)]
		public string leader_name = "";
		[ProtoMember(9)]
		public int member_count;
		[ProtoMember(10)]
		public string league_intro = "";
		[ProtoMember(11)]
		public int recruit_left_time;			//招募冷却剩余秒数
		[ProtoMember(12)]
		public int contribution;			//我的仙盟贡献
		[ProtoMember(13)]
		public bool auto_accept;			//自动接受申请
		[ProtoMember(14)]
		public int auto_force;			//自动接受的最低战斗力
	}
}
