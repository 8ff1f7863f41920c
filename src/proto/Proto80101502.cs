/*
 * Both sides' teamer lists, the left team id, a countdown and a fight_state value.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 对战场景双方队员(推送)
	[ProtoContract]
	public class Proto80101502
	{
		[ProtoMember(1)]
		public long left_team_id;
		/// <summary>
		/// Only the left side carries a team id; right_teamers has no matching id field.
		/// </summary>
		[ProtoMember(2)]
		public List<ProtoTravelTeamer> left_teamers = new List<ProtoTravelTeamer>();
		[ProtoMember(3)]
		public List<ProtoTravelTeamer> right_teamers = new List<ProtoTravelTeamer>();
		[ProtoMember(4)]
		public int left_tick;			//开战倒计时秒数
		[ProtoMember(5)]
		public int fight_state;			//1 准备
	}
}
