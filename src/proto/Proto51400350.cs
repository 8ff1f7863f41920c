/*
 * Same layout as Proto51400340: one ProtoTask list under tag 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// NPC 身上的任务返回
	[ProtoContract]
	public class Proto51400350
	{
		[ProtoMember(1)]
		public List<ProtoTask> task_list = new List<ProtoTask>();
	}
}
