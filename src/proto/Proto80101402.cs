/*
 * Carries only husband_id, the field under tag 1 of Proto80101401.
 */
using ProtoBuf;

namespace Proto
{
	// 婚礼结束(推送):新郎
	[ProtoContract]
	public class Proto80101402
	{
		[ProtoMember(1)]
		public long husband_id;
	}
}
