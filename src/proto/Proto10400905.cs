/*
 * Sweep request naming the dungeon to clear by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 扫荡副本
	[ProtoContract]
	public class Proto10400905
	{
		[ProtoMember(1)]
		public int fuben_id;
	}
}
