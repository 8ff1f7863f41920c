/*
 * Protobuf message naming the player, by id and name, who sent a trade request.
 */
using ProtoBuf;

namespace Proto
{
	// 推送:有玩家请求交易
	[ProtoContract]
	public class Proto80400241
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name = "";
	}
}
