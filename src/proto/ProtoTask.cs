/*
 * Protobuf task record: id, state, and a list of sub-task nodes that starts empty.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 一个任务
	[ProtoContract]
	public class ProtoTask
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public int state;				//2 可接 3 已接 4 可完成
		[ProtoMember(3)]
		public List<ProtoTaskNode> node_list = new List<ProtoTaskNode>();
	}
}
