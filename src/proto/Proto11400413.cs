/*
 * Unequip request naming the gear part to remove.
 */
using ProtoBuf;

namespace Proto
{
	// 卸下坐骑装备(请求)
	[ProtoContract]
	public class Proto11400413
	{
		[ProtoMember(1)]
		public int part;
	}
}
