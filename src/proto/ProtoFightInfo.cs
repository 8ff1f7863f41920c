/*
 * Protobuf record of one fight stat change: its type, its value, and the related skill id.
 */
using ProtoBuf;

namespace Proto
{
	// 角色的一条战斗信息变化
	[ProtoContract]
	public class ProtoFightInfo
	{
		[ProtoMember(1)]
		public int type;			//5 为技能攻击距离
		[ProtoMember(2)]
		public int value;
		[ProtoMember(3)]
		public int skill_id;
	}
}
