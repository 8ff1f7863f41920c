/*
 * Protobuf message pairing a 64-bit id with two strings, tags 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 获奖玩家: 角色id、名字、仙盟名
	[ProtoContract]
	public class PRoleIdName
	{
		[ProtoMember(1)]
		public long data_int64;
		[ProtoMember(2)]
		public string data_string;
		[ProtoMember(3)]
		public string league;
	}
}
