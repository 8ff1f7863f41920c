/*
 * Ranking request; is_fresh picks the full list or the new entrants.
 */
using ProtoBuf;

namespace Proto
{
	// 巅峰战场:请求排名(is_fresh 1 前100名,0 新进前100的)
	[ProtoContract]
	public class Proto10401303
	{
		[ProtoMember(1)]
		public int is_fresh;
	}
}
