/*
 * Price query for buying num extra runs of one dungeon.
 */
using ProtoBuf;

namespace Proto
{
	// 查副本次数的价格
	[ProtoContract]
	public class Proto10400908
	{
		[ProtoMember(1)]
		public int fuben_id;
		[ProtoMember(2)]
		public int num;
	}
}
