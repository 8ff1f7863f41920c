/*
 * Protobuf message with a single 64-bit role_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 招募助战
	[ProtoContract]
	public class Proto10100417
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
