/*
 * Star chest request for the chapter given by piece.
 */
using ProtoBuf;

namespace Proto
{
	// 斩妖副本星级宝箱
	[ProtoContract]
	public class Proto10400933
	{
		[ProtoMember(1)]
		public int piece;
	}
}
