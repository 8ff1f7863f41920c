/*
 * Scheme switch request naming the skill scheme to use.
 */
using ProtoBuf;

namespace Proto
{
	// 修改技能方案
	[ProtoContract]
	public class Proto10400702
	{
		[ProtoMember(1)]
		public int scheme;
	}
}
