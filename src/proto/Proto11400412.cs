/*
 * Equip request naming the bag slot of the mount gear.
 */
using ProtoBuf;

namespace Proto
{
	// 穿上坐骑装备(请求)
	[ProtoContract]
	public class Proto11400412
	{
		[ProtoMember(1)]
		public int item_index;
	}
}
