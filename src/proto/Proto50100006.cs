/*
 * Rename request carrying only the new role name.
 */
using ProtoBuf;

namespace Proto
{
	// 用改名卡改角色名
	[ProtoContract]
	public class Proto50100006
	{
		[ProtoMember(1)]
		public string name;
	}
}
