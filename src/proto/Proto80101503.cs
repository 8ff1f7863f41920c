/*
 * A battle result: the win flag, a result code, and a mirrored block of five stats for each team.
 */
using ProtoBuf;

namespace Proto
{
	// 战斗结果(推送)
	[ProtoContract]
	public class Proto80101503
	{
		[ProtoMember(1)]
		public int is_winner;			//1 胜
		/// <summary>
		/// Tags 2 to 6 describe the winning team, and tags 7 to 11 repeat the same five fields for
		/// the losing team in the same order.
		/// </summary>
		[ProtoMember(2)]
		public string win_team_name;
		[ProtoMember(3)]
		public int win_team_icon;
		[ProtoMember(4)]
		public int win_team_force;
		[ProtoMember(5)]
		public int win_alive_teamer;
		[ProtoMember(6)]
		public int win_left_blood;
		[ProtoMember(7)]
		public string loss_team_name;
		[ProtoMember(8)]
		public int loss_team_icon;
		[ProtoMember(9)]
		public int loss_team_force;
		[ProtoMember(10)]
		public int loss_alive_teamer;
		[ProtoMember(11)]
		public int loss_left_blood;
		[ProtoMember(12)]
		public int result;			//1 进入晋级赛 2 被淘汰
	}
}
