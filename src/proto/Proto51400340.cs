/*
 * Holds one list of ProtoTask entries, which is empty when none arrive.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 任务列表返回
	[ProtoContract]
	public class Proto51400340
	{
		[ProtoMember(1)]
		public List<ProtoTask> task_list = new List<ProtoTask>();
	}
}
