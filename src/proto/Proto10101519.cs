/*
 * Match result query: promotion round plus the left and right team ids.
 */
using ProtoBuf;

namespace Proto
{
	// 晋级赛对战结果
	[ProtoContract]
	public class Proto10101519
	{
		[ProtoMember(1)]
		public int promot_turns;
		[ProtoMember(2)]
		public long left_team_id;
		[ProtoMember(3)]
		public long right_team_id;
	}
}
