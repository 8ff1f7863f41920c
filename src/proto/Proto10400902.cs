/*
 * Dungeon challenge: dungeon id plus the piece and chapter numbers.
 */
using ProtoBuf;

namespace Proto
{
	// 挑战副本
	[ProtoContract]
	public class Proto10400902
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public int piece;
		[ProtoMember(3)]
		public int chapter;
	}
}
