/*
 * Protobuf message with the seconds left before moving to the next floor.
 */
using ProtoBuf;

namespace Proto
{
	// 巅峰战场:进入下一层剩余时间推送
	[ProtoContract]
	public class Proto80401302
	{
		[ProtoMember(1)]
		public int left_sec;
	}
}
