/*
 * Protobuf record for one sworn brother: role id, name, level, career, online flag and emotion
 * value. The name has no initializer and may be null.
 */
using ProtoBuf;

namespace Proto
{
	// 结义兄弟:玩家、等级、职业、是否在线、情谊
	[ProtoContract]
	public class ProtoBrother
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int role_level;
		[ProtoMember(4)]
		public int role_career;
		[ProtoMember(5)]
		public int online;
		[ProtoMember(6)]
		public int emotion;
	}
}
