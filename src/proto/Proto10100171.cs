/*
 * Protobuf message with a single 64-bit role_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 查询仇人位置
	[ProtoContract]
	public class Proto10100171
	{
		[ProtoMember(1)]
		public long role_id;
	}
}
