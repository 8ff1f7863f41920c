using ProtoBuf;

namespace Proto
{
	// 渡劫返回(11402702 无内容)
	[ProtoContract]
	public class Proto51402702
	{
		[ProtoMember(1)]
		public int flag;		//1 成功
	}
}
