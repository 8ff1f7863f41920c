using ProtoBuf;

namespace Proto
{
	// 晋级赛对阵
	[ProtoContract]
	public class ProtoPeakScheme
	{
		[ProtoMember(1)]
		public int promot_turns;			//几强赛(2 冠军赛)
		[ProtoMember(2)]
		public ProtoTravelTeam left_team;
		[ProtoMember(3)]
		public ProtoTravelTeam right_team;
		[ProtoMember(4)]
		public long win_team_id;			//胜方，未决出为 0
		[ProtoMember(5)]
		public int fight_result;			//0 未开始 1 进行中 2 比赛结束 3 等待比赛结果
	}
}
