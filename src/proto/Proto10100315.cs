/*
 * Protobuf message with one int index at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 开启仓库格子(开到index为止)
	[ProtoContract]
	public class Proto10100315
	{
		[ProtoMember(1)]
		public int index;
	}
}
