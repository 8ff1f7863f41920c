/*
 * Protobuf battle report for one duel, giving the id, name and league of the winner and the loser,
 * plus a result state.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库战报
	[ProtoContract]
	public class Proto80400336
	{
		[ProtoMember(1)]
		public long win_id;
		[ProtoMember(2)]
		public string win_name = "";
		[ProtoMember(3)]
		public string win_league = "";
		[ProtoMember(4)]
		public long lose_id;
		[ProtoMember(5)]
		public string lose_name = "";
		[ProtoMember(6)]
		public string lose_league = "";
		[ProtoMember(7)]
		public int fight_state;			//0胜 1败
	}
}
