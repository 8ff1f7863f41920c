using ProtoBuf;

namespace Proto
{
	// 一键领取/赠送体力
	[ProtoContract]
	public class Proto10100165
	{
		[ProtoMember(1)]
		public int type;				//1 领取 0 赠送
	}
}
