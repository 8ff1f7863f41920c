/*
 * Query for the tasks that one NPC id offers.
 */
using ProtoBuf;

namespace Proto
{
	// NPC 身上的任务
	[ProtoContract]
	public class Proto11400350
	{
		[ProtoMember(1)]
		public int npc_id;
	}
}
