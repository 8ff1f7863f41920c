/*
 * Reply listing recruitable assist roles, one role per repeated field 1.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	// 可招募的助战列表
	[ProtoContract]
	public class Proto50100416
	{
		[ProtoMember(1)]
		public List<ProtoRpmRoleInfo> roles = new List<ProtoRpmRoleInfo>();
	}
}
