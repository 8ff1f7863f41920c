using ProtoBuf;

namespace Proto
{
	// 回应交易请求返回
	[ProtoContract]
	public class Proto51402402
	{
		[ProtoMember(1)]
		public int condition;			//0 交易不成立 1 打开交易
	}
}
