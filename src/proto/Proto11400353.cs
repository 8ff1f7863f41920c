/*
 * Daily task reward claim naming the task by its id.
 */
using ProtoBuf;

namespace Proto
{
	// 领每日任务奖励
	[ProtoContract]
	public class Proto11400353
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
