/*
 * One list of ProtoDailyTask entries under tag 1, empty by default.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 每日任务信息返回
	[ProtoContract]
	public class Proto51400352
	{
		[ProtoMember(1)]
		public List<ProtoDailyTask> task_list = new List<ProtoDailyTask>();
	}
}
