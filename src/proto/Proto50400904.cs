/*
 * Reply giving the furthest chapter opened in this dungeon.
 */
using ProtoBuf;

namespace Proto
{
	// 斩妖副本开到的章
	[ProtoContract]
	public class Proto50400904
	{
		[ProtoMember(1)]
		public int max_piece;
	}
}
