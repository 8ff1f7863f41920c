/*
 * Protobuf message sent on entering a duel: the phase, its remaining and total time, and both
 * contestants as ProtoMartialRole records, either of which is null when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 进入天地宝库对决
	[ProtoContract]
	public class Proto80400337
	{
		[ProtoMember(1)]
		public int left_time;
		[ProtoMember(2)]
		public int martial_state;			//1准备中阶段 2对决阶段
		[ProtoMember(3)]
		public int total_time;
		[ProtoMember(4)]
		public ProtoMartialRole first_role;
		[ProtoMember(5)]
		public ProtoMartialRole second_role;
	}
}
