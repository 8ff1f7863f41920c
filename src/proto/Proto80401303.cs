/*
 * Protobuf message with the floor the player is returned to.
 */
using ProtoBuf;

namespace Proto
{
	// 巅峰战场:断线回到最高层推送
	[ProtoContract]
	public class Proto80401303
	{
		[ProtoMember(1)]
		public int floor;
	}
}
