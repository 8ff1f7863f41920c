/*
 * Two int flags, is_open and is_qualify; an absent field deserializes as zero.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海:资格返回(活动是否开启、能否参加)
	[ProtoContract]
	public class Proto50401203
	{
		[ProtoMember(1)]
		public int is_open;
		[ProtoMember(2)]
		public int is_qualify;
	}
}
