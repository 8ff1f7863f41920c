/*
 * Reply describing the player's battle team: name, icon, force, leader, sign-up state, counts,
 * match times and members.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 我的战队信息返回
	[ProtoContract]
	public class Proto50101501
	{
		/// <summary>
		/// 0 means no team, so the team fields below do not describe a team.
		/// </summary>
		[ProtoMember(1)]
		public int is_create;			//0 未加入战队
		[ProtoMember(2)]
		public string team_name;
		[ProtoMember(3)]
		public int team_icon;
		[ProtoMember(4)]
		public int team_force;
		[ProtoMember(5)]
		public long leader_id;			//队长
		[ProtoMember(6)]
		public int is_signup;			//1 已报名
		/// <summary>
		/// A positive value is seconds of sign-up left, for example 120 for two minutes.
		/// </summary>
		[ProtoMember(7)]
		public int left_signup_tick;			//报名剩余秒数，-1 未开始报名，0 已结束
		[ProtoMember(8)]
		public int apply_amount;			//申请数
		[ProtoMember(9)]
		public int knockout_tick;			//淘汰赛开始时间(秒)
		[ProtoMember(10)]
		public int promot_tick;			//晋级赛开始时间(秒)
		[ProtoMember(11)]
		public List<ProtoRoleInfo> teamer_info = new List<ProtoRoleInfo>();			//队员，队长在前
	}
}
