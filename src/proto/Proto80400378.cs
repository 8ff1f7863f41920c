/*
 * Protobuf message with the number of escort runs left.
 */
using ProtoBuf;

namespace Proto
{
	// 运镖剩余次数
	[ProtoContract]
	public class Proto80400378
	{
		[ProtoMember(1)]
		public int left_times;
	}
}
