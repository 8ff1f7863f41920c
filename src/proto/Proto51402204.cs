/*
 * Same two-field layout as Proto51402203: ling_qi, then xian_qi.
 */
using ProtoBuf;

namespace Proto
{
	// 兑换后的灵气、仙气
	[ProtoContract]
	public class Proto51402204
	{
		[ProtoMember(1)]
		public int ling_qi;
		[ProtoMember(2)]
		public int xian_qi;
	}
}
