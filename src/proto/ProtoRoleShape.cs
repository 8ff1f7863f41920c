/*
 * Protobuf record of a role's look: clothes and weapon ids, plus fashion clothes and fashion
 * weapon.
 */
using ProtoBuf;

namespace Proto
{
	// 角色外观:衣服、武器、时装
	[ProtoContract]
	public class ProtoRoleShape
	{
		[ProtoMember(1)]
		public int clothes;
		[ProtoMember(2)]
		public int weapon;
		[ProtoMember(3)]
		public int fashion_clothes;
		[ProtoMember(4)]
		public int fashion_weapon;
	}
}
