/*
 * Protobuf message holding one string name at tag 1.
 */
using ProtoBuf;

namespace Proto
{
	// 确定角色名(错误码非0为名字不可用)
	[ProtoContract]
	public class Proto10100003
	{
		[ProtoMember(1)]
		public string name;
	}
}
