/*
 * Bet request: the attacker's id, the chosen side and the stake amount in fields 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海:下注(left_or_right 1 攻擂者 2 守擂者,stake 铜币)
	[ProtoContract]
	public class Proto11402001
	{
		[ProtoMember(1)]
		public long attacker;
		[ProtoMember(2)]
		public int left_or_right;
		[ProtoMember(3)]
		public int stake;
	}
}
