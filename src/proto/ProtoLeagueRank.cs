/*
 * Protobuf entry in the convoy ranking: rank, name, resource value, league id and a pixel
 * position.
 */
using ProtoBuf;

namespace Proto
{
	// 阵营商车排行的一项
	[ProtoContract]
	public class ProtoLeagueRank
	{
		[ProtoMember(1)]
		public int item_rank;
		[ProtoMember(2)]
		public string item_name = "";
		[ProtoMember(3)]
		public int item_resource;			//资源值
		[ProtoMember(4)]
		public long league_id;
		[ProtoMember(5)]
		public int pixel_x;
		[ProtoMember(6)]
		public int pixel_y;
	}
}
