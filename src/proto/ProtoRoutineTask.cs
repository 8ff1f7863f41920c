using ProtoBuf;

namespace Proto
{
	// 当前的日常(跑环)任务
	[ProtoContract]
	public class ProtoRoutineTask
	{
		[ProtoMember(1)]
		public int task_id;
		[ProtoMember(2)]
		public int status;				//2 可接 3 已接 4 可完成
		[ProtoMember(3)]
		public int task_star;			//星级 1-5
	}
}
