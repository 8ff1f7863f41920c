/*
 * Heartbeat reply carrying a single integer server tick.
 */
using ProtoBuf;

namespace Proto
{
	// 心跳返回:服务器时间(秒)
	[ProtoContract]
	public class Proto50100005
	{
		[ProtoMember(1)]
		public int server_tick;
	}
}
