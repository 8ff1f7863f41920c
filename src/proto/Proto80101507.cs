/*
 * Promotion state as four ints, including a start flag and a countdown in left_tick.
 */
using ProtoBuf;

namespace Proto
{
	// 晋级赛状态(推送)
	[ProtoContract]
	public class Proto80101507
	{
		[ProtoMember(1)]
		public int promot_turns;			//正在进行几强
		[ProtoMember(2)]
		public int stop_turns;			//未进入几强
		[ProtoMember(3)]
		public int is_start;			//1 比赛中
		[ProtoMember(4)]
		public int left_tick;
	}
}
