/*
 * Another single ProtoTalisman wrapper, identical in layout to Proto51401503.
 */
using ProtoBuf;

namespace Proto
{
	// 法宝升品返回:法宝的新状态
	[ProtoContract]
	public class Proto51401504
	{
		[ProtoMember(1)]
		public ProtoTalisman talisman;
	}
}
