/*
 * Caravan ranking request for one page of results.
 */
using ProtoBuf;

namespace Proto
{
	// 阵营商车排行
	[ProtoContract]
	public class Proto10400322
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
