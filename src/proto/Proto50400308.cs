using ProtoBuf;

namespace Proto
{
	// 打开天地宝库界面返回
	[ProtoContract]
	public class Proto50400308
	{
		[ProtoMember(1)]
		public int sign_flag;			//是否已经报名 0否 1是
		[ProtoMember(2)]
		public int reward_flag;			//是否已经领取奖励 0否 1是
		[ProtoMember(3)]
		public int left_time;			//剩余时间
	}
}
