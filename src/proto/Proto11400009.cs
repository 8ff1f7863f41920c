using ProtoBuf;

namespace Proto
{
	// 活动面板的子活动列表
	[ProtoContract]
	public class Proto11400009
	{
		[ProtoMember(1)]
		public int type;				//1 开服 2 合服 4 日常 5 节日
	}
}
