/*
 * Like Proto10100418: int type at tag 1 and 64-bit role_id at tag 2.
 */
using ProtoBuf;

namespace Proto
{
	// 回复入队申请
	[ProtoContract]
	public class Proto10100419
	{
		[ProtoMember(1)]
		public int type;
		[ProtoMember(2)]
		public long role_id;
	}
}
