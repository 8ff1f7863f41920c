/*
 * Reply carrying one generated role name in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 随机角色名返回
	[ProtoContract]
	public class Proto50100002
	{
		[ProtoMember(1)]
		public string name;
	}
}
