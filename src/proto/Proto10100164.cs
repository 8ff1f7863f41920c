/*
 * Protobuf message with a single 64-bit role_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 赠送好友体力
	[ProtoContract]
	public class Proto10100164
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
