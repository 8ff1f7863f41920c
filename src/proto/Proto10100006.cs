/*
 * Protobuf message with an int slot index at tag 1 and the new name at tag 2.
 */
using ProtoBuf;

namespace Proto
{
	// 用改名卡改角色名
	[ProtoContract]
	public class Proto10100006
	{
		[ProtoMember(1)]
		public int index;		//背包格子
		[ProtoMember(2)]
		public string name;
	}
}
