/*
 * Protobuf message for one team member; the numbers in ProtoMember are wire tags and must not
 * change.
 */
using ProtoBuf;

namespace Proto
{
	// 战队队员
	[ProtoContract]
	public class ProtoTeamer
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public string role_name;
		[ProtoMember(3)]
		public int role_level;
		[ProtoMember(4)]
		public int role_force;			//战力
		[ProtoMember(5)]
		public int role_career;			//职业
	}
}
