/*
 * Protobuf message with the revives left and the total number of revives.
 */
using ProtoBuf;

namespace Proto
{
	// 诛仙副本复活次数更新
	[ProtoContract]
	public class Proto80400903
	{
		[ProtoMember(1)]
		public int left_relive;
		[ProtoMember(2)]
		public int total_relive;
	}
}
