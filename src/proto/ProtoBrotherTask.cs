/*
 * Protobuf record of a sworn-brother task: task id, the finished members as ints, and a kill
 * count.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 结义任务:任务、已完成的成员(名单下标)、已击杀数
	[ProtoContract]
	public class ProtoBrotherTask
	{
		[ProtoMember(1)]
		public int task_id;
		[ProtoMember(2)]
		public List<int> finished_player = new List<int>();
		[ProtoMember(3)]
		public int finished_num;
	}
}
