/*
 * Protobuf message with one bool is_ready at tag 1, false by default.
 */
using ProtoBuf;

namespace Proto
{
	// 队员准备
	[ProtoContract]
	public class Proto10100407
	{
		[ProtoMember(1)]
		public bool is_ready;
	}
}
