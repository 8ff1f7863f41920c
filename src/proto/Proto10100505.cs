/*
 * Protobuf message with a single int market_index at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 收回拍卖物品
	[ProtoContract]
	public class Proto10100505
	{
		[ProtoMember(1)]
		public int market_index;
	}
}
