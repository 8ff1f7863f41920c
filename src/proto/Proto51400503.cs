/*
 * Pairs a long beast_id with an int action_state, both zero when absent.
 */
using ProtoBuf;

namespace Proto
{
	// 宠物出战/休息:新的状态(1 出战)
	[ProtoContract]
	public class Proto51400503
	{
		[ProtoMember(1)]
		public long beast_id;
		[ProtoMember(2)]
		public int action_state;
	}
}
