/*
 * Protobuf message with a single 64-bit role_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 踢出队员
	[ProtoContract]
	public class Proto10100411
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
