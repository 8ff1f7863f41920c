/*
 * Paged list request, with a filter value in field 2 beside the page.
 */
using ProtoBuf;

namespace Proto
{
	// 仙盟列表
	[ProtoContract]
	public class Proto10100602
	{
		[ProtoMember(1)]
		public int page_index;
		[ProtoMember(2)]
		public int type;			//0 全部，1 只要能申请的
	}
}
