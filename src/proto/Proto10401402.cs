/*
 * Turn-in request; sort names the material category submitted.
 */
using ProtoBuf;

namespace Proto
{
	// 杀人游戏上交材料
	[ProtoContract]
	public class Proto10401402
	{
		[ProtoMember(1)]
		public int sort;
	}
}
