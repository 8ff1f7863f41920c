/*
 * Protobuf message with the time remaining and the current progress of an escort run.
 */
using ProtoBuf;

namespace Proto
{
	// 运镖进度
	[ProtoContract]
	public class Proto80400373
	{
		[ProtoMember(1)]
		public int left_time;
		[ProtoMember(2)]
		public int cur_progress;
	}
}
