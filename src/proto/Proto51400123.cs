using ProtoBuf;

namespace Proto
{
	// 资源下载奖励状态:1 可领取 2 已领取
	[ProtoContract]
	public class Proto51400123
	{
		[ProtoMember(1)]
		public int state;
	}
}
