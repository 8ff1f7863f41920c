/*
 * Task accept request naming the task by task_id.
 */
using ProtoBuf;

namespace Proto
{
	// 接任务
	[ProtoContract]
	public class Proto11400341
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
