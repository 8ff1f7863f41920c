/*
 * Two ints, ling_qi and xian_qi, each zero when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 收功:吸收后的灵气、仙气
	[ProtoContract]
	public class Proto51402203
	{
		[ProtoMember(1)]
		public int ling_qi;
		[ProtoMember(2)]
		public int xian_qi;
	}
}
