/*
 * Protobuf message for one wing: id, level and progress.
 */
using ProtoBuf;

namespace Proto
{
	// 一只仙羽:id、等级、当前等级的进度
	[ProtoContract]
	public class ProtoWing
	{
		[ProtoMember(1)]
		public int wing_id;
		[ProtoMember(2)]
		public int wing_level;
		[ProtoMember(3)]
		public int wing_process;
	}
}
