/*
 * Protobuf record for one sub-task: index, type text, progress and a value.
 */
using ProtoBuf;

namespace Proto
{
	// 子任务进度
	[ProtoContract]
	public class ProtoTaskNode
	{
		[ProtoMember(1)]
		public int index;
		[ProtoMember(2)]
		public string type;				//kill、collect 等
		[ProtoMember(3)]
		public int progress;
		[ProtoMember(4)]
		public int value;
	}
}
