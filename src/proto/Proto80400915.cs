/*
 * Protobuf message with the dungeon's paused or running state as one int.
 */
using ProtoBuf;

namespace Proto
{
	// 副本暂停（1）或进行中（2）
	[ProtoContract]
	public class Proto80400915
	{
		[ProtoMember(1)]
		public int state;
	}
}
