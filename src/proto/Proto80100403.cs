/*
 * A team snapshot: the dungeon id, the leader, a state, the members and per-dungeon use counts.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 组队副本的队伍
	[ProtoContract]
	public class Proto80100403
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public long leader_id;
		[ProtoMember(3)]
		public int team_state;
		/// <summary>
		/// These are two independent lists, and the class sets no link between mems and use_times.
		/// </summary>
		[ProtoMember(4)]
		public List<ProtoFBTeamMember> mems = new List<ProtoFBTeamMember>();
		[ProtoMember(5)]
		public List<ProtoFBUseTimes> use_times = new List<ProtoFBUseTimes>();
	}
}
