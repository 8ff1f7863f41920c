/*
 * Protobuf message with the countdown left after an opponent is matched.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库匹配到对手
	[ProtoContract]
	public class Proto80400339
	{
		[ProtoMember(1)]
		public int left_time;
	}
}
