/*
 * Protobuf ranking entry with rank, role id, name, score and fight time; the name may be null.
 */
using ProtoBuf;

namespace Proto
{
	// 星辰大海排行:名次、玩家、声望、胜利总时间
	[ProtoContract]
	public class ProtoCQRank
	{
		[ProtoMember(1)]
		public int rank;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public string role_name;
		[ProtoMember(4)]
		public int score;
		[ProtoMember(5)]
		public int fight_time;
	}
}
