/*
 * Personal battle info request, one page per message.
 */
using ProtoBuf;

namespace Proto
{
	// 天地宝库个人对战信息
	[ProtoContract]
	public class Proto10400306
	{
		[ProtoMember(1)]
		public int page_index;
	}
}
