/*
 * Guild battle info request, paged by the index in field 1.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库帮派对战信息
	[ProtoContract]
	public class Proto10400307
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
