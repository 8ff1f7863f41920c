/*
 * Protobuf record of how many dungeon runs one role has used.
 */
using ProtoBuf;

namespace Proto
{
	// 一个队员已用的副本次数
	[ProtoContract]
	public class ProtoFBUseTimes
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int use_times;
	}
}
