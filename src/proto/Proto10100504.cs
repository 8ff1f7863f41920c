/*
 * Protobuf message with a single int page_index at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 我的拍卖
	[ProtoContract]
	public class Proto10100504
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
