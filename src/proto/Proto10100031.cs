/*
 * Protobuf message of two 64-bit ids and an int query type, tags 1 to 3.
 */
using ProtoBuf;

namespace Proto
{
	// 查看其他玩家的宠物与坐骑
	[ProtoContract]
	public class Proto10100031
	{
		[ProtoMember(1)]
		public long role_id;
		[ProtoMember(2)]
		public long beast_id;		//0 为出战的宠物
		[ProtoMember(3)]
		public int query_type;		//OtherPlayerData.lookType
	}
}
