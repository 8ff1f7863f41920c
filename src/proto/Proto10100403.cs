/*
 * Protobuf message with a single int fuben_id at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 组队副本的队伍信息
	[ProtoContract]
	public class Proto10100403
	{
		[ProtoMember(1)]
		public int fuben_id;
	}
}
