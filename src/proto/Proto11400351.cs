/*
 * Notice that a dialogue task's dialogue has finished.
 */
using ProtoBuf;

namespace Proto
{
	// 对话任务的对话说完
	[ProtoContract]
	public class Proto11400351
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
