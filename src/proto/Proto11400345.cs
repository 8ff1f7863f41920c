/*
 * Star refresh request for the daily task named in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 刷新日常任务星级
	[ProtoContract]
	public class Proto11400345
	{
		[ProtoMember(1)]
		public int task_id;
	}
}
