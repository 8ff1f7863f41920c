/*
 * Scene entry request: boss sort plus the floor number.
 */
using ProtoBuf;

namespace Proto
{
	// 进 BOSS 所在的场景
	[ProtoContract]
	public class Proto10401602
	{
		[ProtoMember(1)]
		public int boss_sort;
		[ProtoMember(2)]
		public int floor;
	}
}
