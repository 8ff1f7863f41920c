/*
 * Protobuf record for one mount illusion: id, unlock flag, seconds left, time type, and how it was
 * unlocked.
 */
using ProtoBuf;

namespace Proto
{
	// 一只幻化坐骑:是否解锁、限时(type 1)的剩余秒数(0:永久)、解锁途径(0 进阶 1 道具 2 活动)
	[ProtoContract]
	public class ProtoAIllusion
	{
		[ProtoMember(1)]
		public int id;
		[ProtoMember(2)]
		public bool unlock;
		[ProtoMember(3)]
		public int last_sec;
		[ProtoMember(4)]
		public int type;
		[ProtoMember(5)]
		public int unlock_type;
	}
}
