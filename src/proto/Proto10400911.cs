/*
 * Purchase request for num extra runs of one dungeon.
 */
using ProtoBuf;

namespace Proto
{
	// 买副本次数
	[ProtoContract]
	public class Proto10400911
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public int num;
	}
}
