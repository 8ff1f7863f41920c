using ProtoBuf;

namespace Proto
{
	// 活动列表的一项
	[ProtoContract]
	public class ProtoActivity
	{
		[ProtoMember(1)]
		public int act_id;
		[ProtoMember(2)]
		public int state;				//0 未开始 1 可参加 2 进行中 3 已结束
		[ProtoMember(3)]
		public int curr_times;			//已参加次数
		[ProtoMember(4)]
		public int left_time;			//倒计时（秒）
	}
}
