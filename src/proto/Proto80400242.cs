/*
 * Protobuf message with the other player's answer to a trade request, plus that player's id and
 * name.
 */
using ProtoBuf;

namespace Proto
{
	// 推送:对方回应了我的交易请求
	[ProtoContract]
	public class Proto80400242
	{
		[ProtoMember(1)]
		public int respone_type;		//0 拒绝 1 接受
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string role_name = "";
	}
}
