/*
 * Application list request, paged by the index in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 入盟申请列表
	[ProtoContract]
	public class Proto10100609
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
