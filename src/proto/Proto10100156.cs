/*
 * Protobuf message with a 64-bit role id at tag 1 and an int op type at tag 2.
 */
using ProtoBuf;

namespace Proto
{
	// 查看其他玩家信息
	[ProtoContract]
	public class Proto10100156
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public int op_type;		//OtherPlayerData.op_Type
	}
}
