/*
 * Same shape as Proto51401502: a single nested ProtoTalisman under tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 法宝强化返回:法宝的新状态
	[ProtoContract]
	public class Proto51401503
	{
		[ProtoMember(1)]
		public ProtoTalisman talisman;
	}
}
