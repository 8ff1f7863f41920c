/*
 * Protobuf message with a single 64-bit role_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 邀请好友入队
	[ProtoContract]
	public class Proto10100414
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
