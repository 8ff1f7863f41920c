/*
 * A match notice: both ProtoTravelTeam records, each side's ProtoTeamer list, and a countdown.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 匹配成功(推送)
	[ProtoContract]
	public class Proto80101508
	{
		/// <summary>
		/// Both team fields are nested messages and stay null when omitted, unlike the lists, which
		/// start empty.
		/// </summary>
		[ProtoMember(1)]
		public ProtoTravelTeam self_team;
		[ProtoMember(2)]
		public ProtoTravelTeam attack_team;
		[ProtoMember(3)]
		public List<ProtoTeamer> self_teamer_list = new List<ProtoTeamer>();
		[ProtoMember(4)]
		public List<ProtoTeamer> attack_teamer_list = new List<ProtoTeamer>();
		[ProtoMember(5)]
		public int left_tick;			//进入战斗倒计时
	}
}
