using ProtoBuf;

namespace Proto
{
	// 星辰大海:成功提示推送(type 1 不能开启 2 活动结束 3 挑战结果 4 获胜得分)
	[ProtoContract]
	public class Proto80401204
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public long attacker_id;
		[ProtoMember(3)]
		public int value;
	}
}
