/*
 * One-click completion request for the named trial task.
 */
using ProtoBuf;

namespace Proto
{
	// 一键完成试炼任务
	[ProtoContract]
	public class Proto11400348
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
