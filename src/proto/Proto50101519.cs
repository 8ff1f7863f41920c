/*
 * Match result reply: the turn, the two teams, the winner, the result and each round's winner.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 对战结果返回
	[ProtoContract]
	public class Proto50101519
	{
		[ProtoMember(1)]
		public int promot_turns;
		/// <summary>
		/// left_team and right_team have no initializer, so they are null when absent.
		/// </summary>
		[ProtoMember(2)]
		public ProtoTravelTeam left_team;
		[ProtoMember(3)]
		public ProtoTravelTeam right_team;
		[ProtoMember(4)]
		public long win_team_id;
		[ProtoMember(5)]
		public int fight_result;
		/// <summary>
		/// Example: [7, 0, 0] means team 7 won round one and two rounds are undecided.
		/// </summary>
		[ProtoMember(6)]
		public List<long> win_team_list = new List<long>();			//每局胜方战队id，未决出为 0
	}
}
