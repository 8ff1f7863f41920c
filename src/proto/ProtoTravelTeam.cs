/*
 * Protobuf message describing one cross-server team as listed to the player; the ProtoMember
 * numbers are wire tags, so renumbering them breaks reading messages.
 */
using ProtoBuf;

namespace Proto
{
	// 跨服战队信息
	[ProtoContract]
	public class ProtoTravelTeam
	{
		[ProtoMember(1)]
		public long team_id;			//战队id
		[ProtoMember(2)]
		public string team_name;
		[ProtoMember(3)]
		public int team_icon;			//战队图标(0起)
		[ProtoMember(4)]
		public string leader_name;			//队长名
		[ProtoMember(5)]
		public int team_force;			//平均战力
		[ProtoMember(6)]
		public string server_name;			//服务器名
		[ProtoMember(7)]
		public int teamer_amount;			//战队人数
		[ProtoMember(8)]
		public int is_apply;			//1 已申请
	}
}
