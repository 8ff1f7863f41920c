/*
 * Protobuf record of one member's role id and ready flag.
 */
using ProtoBuf;

namespace Proto
{
	// 一个队员的准备状态
	[ProtoContract]
	public class ProtoFBReadyInfo
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public bool is_ready;
	}
}
