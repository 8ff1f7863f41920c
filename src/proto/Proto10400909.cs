/*
 * Chapter info request naming the chapter through piece.
 */
using ProtoBuf;

namespace Proto
{
	// 斩妖副本一章的信息
	[ProtoContract]
	public class Proto10400909
	{
		[ProtoMember(1)]
		public int piece;
	}
}
