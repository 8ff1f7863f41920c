/*
 * Protobuf message with a single int fuben_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 队长换副本
	[ProtoContract]
	public class Proto10100405
	{
		[ProtoMember(1)]
		public int fuben_id;
	}
}
