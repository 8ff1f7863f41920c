/*
 * Protobuf record of one daily task: id, progress toward the total, and a claim state.
 */
using ProtoBuf;

namespace Proto
{
	// 一个每日任务的进度
	[ProtoContract]
	public class ProtoDailyTask
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int progress;
		[ProtoMember(3)]
		public int total;
		[ProtoMember(4)]
		public int state;				//0 未完成 1 可领奖 2 已领奖
	}
}
