/*
 * A trial task reply holding a remaining-times count and a list of ProtoTrialTask entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 试炼任务信息返回
	[ProtoContract]
	public class Proto51400347
	{
		[ProtoMember(1)]
		public int left_times;				//今天还可完成的次数
		[ProtoMember(2)]
		public List<ProtoTrialTask> task_list = new List<ProtoTrialTask>();
	}
}
