/*
 * Protobuf message of five fields; only server_id, at tag 2, is an int, and the rest are strings.
 */
using ProtoBuf;

namespace Proto
{
	// 登录游戏服:中心服验证过的账号和选中的服
	[ProtoContract]
	public class Proto10100001
	{
		[ProtoMember(1)]
		public string user_id;
		[ProtoMember(2)]
		public int server_id;
		[ProtoMember(3)]
		public string sign;
		[ProtoMember(4)]
		public string flag;
		[ProtoMember(5)]
		public string time;
	}
}
