/*
 * Protobuf message with one int index at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 把背包第index格存入仓库
	[ProtoContract]
	public class Proto10100312
	{
		[ProtoMember(1)]
		public int index;
	}
}
