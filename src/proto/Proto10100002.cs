/*
 * Protobuf message with a single int gender at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 随机角色名
	[ProtoContract]
	public class Proto10100002
	{
		[ProtoMember(1)]
		public int gender;
	}
}
