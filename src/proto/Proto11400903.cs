using ProtoBuf;

namespace Proto
{
	// 开宝箱:1 单抽 2 十连 3 五十连;free 为 1 时用免费次数
	[ProtoContract]
	public class Proto11400903
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public int free;
	}
}
