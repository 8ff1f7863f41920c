/*
 * Task abandon request naming the task by task_id.
 */
using ProtoBuf;

namespace Proto
{
	// 放弃任务
	[ProtoContract]
	public class Proto11400343
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
