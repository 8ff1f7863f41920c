/*
 * god_num counts output units; at the 5:1 rate, 2 costs 10.
 */
using ProtoBuf;

namespace Proto
{
	// 灵气兑换仙气:兑换的仙气数(5灵气换1仙气)
	[ProtoContract]
	public class Proto11402204
	{
		[ProtoMember(1)]
		public int god_num;
	}
}
