/*
 * Task submit request: the task id plus a double-reward flag.
 */
using ProtoBuf;

namespace Proto
{
	// 交任务
	[ProtoContract]
	public class Proto11400342
	{
		[ProtoMember(1)]
		public int task_id;
		[ProtoMember(2)]
		public int is_double;			//1 领双倍奖励
	}
}
