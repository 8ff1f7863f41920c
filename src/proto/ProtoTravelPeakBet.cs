using ProtoBuf;

namespace Proto
{
	// 我的下注
	[ProtoContract]
	public class ProtoTravelPeakBet
	{
		[ProtoMember(1)]
		public int promot_turns;			//几强赛
		[ProtoMember(2)]
		public string team_name;			//下注战队
		[ProtoMember(3)]
		public int copper;			//下注铜钱
		[ProtoMember(4)]
		public int state;			//1 进行中 2 获得 3 损失
	}
}
