/*
 * Looks up one ranked entry by rank type, role id and other_id.
 */
using ProtoBuf;

namespace Proto
{
	// 排行榜上一条记录的模型外观请求
	[ProtoContract]
	public class Proto10100702
	{
		[ProtoMember(1)]
		public int rank_type;
		[ProtoMember(2)]
		public long role_id;
		[ProtoMember(3)]
		public long other_id;		//宠物/坐骑 id
	}
}
