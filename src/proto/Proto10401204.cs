using ProtoBuf;

namespace Proto
{
	// 星辰大海:请求下注信息(attacker 为 0 时取当前攻擂者,is_close 为 1 时只取下注数额)
	[ProtoContract]
	public class Proto10401204
	{
		[ProtoMember(1)]
		public long attacker;
		[ProtoMember(2)]
		public int is_close;
	}
}
