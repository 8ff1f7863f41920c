/*
 * Story dungeon entry request naming the dungeon id.
 */
using ProtoBuf;

namespace Proto
{
	// 进剧情副本
	[ProtoContract]
	public class Proto10400913
	{
		[ProtoMember(1)]
		public int fuben_id;
	}
}
