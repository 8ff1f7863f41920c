/*
 * Protobuf record for a team dungeon member: role id, name, level, career, fighting power and an
 * online flag.
 */
using ProtoBuf;

namespace Proto
{
	// 组队副本的队员
	[ProtoContract]
	public class ProtoFBTeamMember
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string name;
		[ProtoMember(3)]
		public int lv;
		[ProtoMember(4)]
		public int career;
		[ProtoMember(5)]
		public int fighting;
		[ProtoMember(6)]
		public int on_line;
	}
}
