/*
 * Knockout state as four ints; comparing knock_loss_times with knock_max_loss gives the losses
 * still allowed.
 */
using ProtoBuf;

namespace Proto
{
	// 淘汰赛状态(推送)
	[ProtoContract]
	public class Proto80101506
	{
		[ProtoMember(1)]
		public int knock_max_loss;			//输几场淘汰
		[ProtoMember(2)]
		public int knock_loss_times;			//已输场次
		[ProtoMember(3)]
		public int left_knock_team;			//剩余战队
		[ProtoMember(4)]
		public int left_tick;			//下轮匹配倒计时
	}
}
