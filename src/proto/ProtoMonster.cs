/*
 * Protobuf record with one remaining monster count.
 */
using ProtoBuf;

namespace Proto
{
	// 剩余怪物
	[ProtoContract]
	public class ProtoMonster
	{
		[ProtoMember(1)]
		public int left_amount;
	}
}
