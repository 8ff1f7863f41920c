/*
 * Wraps one ProtoBeastInfo under tag 1; it is null if omitted.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物详情
	[ProtoContract]
	public class Proto51400502
	{
		[ProtoMember(1)]
		public ProtoBeastInfo beast;
	}
}
