using ProtoBuf;

namespace Proto
{
	// 排行榜列表请求
	[ProtoContract]
	public class Proto10100701
	{
		[ProtoMember(1)]
		public int rank_type;		//排行榜类型(rankHang 配置的键)
		[ProtoMember(2)]
		public int page;			//第几页，从 1 起
	}
}
